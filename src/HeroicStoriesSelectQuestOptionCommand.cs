/*
 * Checks the chosen quest answer. A correct answer grants the story's coin reward and logs an
 * analytics event, and the view is refreshed in every case.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class HeroicStoriesSelectQuestOptionCommand : BaseCommand
{
	[Inject]
	public HeroicStories stories { get; private set;}

	public override void Execute()
	{
		QuestOptionSet questOptionSet = (QuestOptionSet)eventData.data;
		// The reward is read before CheckQuestUnswer, so the value granted is that of the story
		// being answered.
		int reward = stories.StoryRevard;
		if(stories.CheckQuestUnswer(questOptionSet))
		{
			dispatcher.Dispatch(EventGlobal.E_ZalvolioCoinsAdd, reward);
			eventTracking.LogEvent("Heroic_Story_Opened");
		}
		dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateView, stories);
	}
}
