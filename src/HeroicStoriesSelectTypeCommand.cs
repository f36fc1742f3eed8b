/*
 * The first selection of a story type only marks it. Selecting the already-selected type again
 * opens the story. The view is refreshed either way.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class HeroicStoriesSelectTypeCommand : BaseCommand
{
	[Inject]
	public HeroicStories stories {get; private set;}

	public override void Execute()
	{
		StoryType selectedType = (StoryType)eventData.data;
		if(stories.selectedStoryType == selectedType)
		{
			dispatcher.Dispatch(EventGlobal.E_HeroicStoriesOpenStory);
		}
		else
		{
			stories.selectedStoryType = selectedType;
		}
		dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateView, stories);
	}
}
