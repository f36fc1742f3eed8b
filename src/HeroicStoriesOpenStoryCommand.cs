/*
 * Selects a heroic story and refreshes the stories view. The story tutorial is shown once, after
 * the end of the frame.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;

public class HeroicStoriesOpenStoryCommand : BaseCommand
{
	[Inject]
	public HeroicStories stories {get; private set;}

	public override void Execute()
	{
		stories.SelectStory();
		Executer.Execute(tutorial());
		dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateView, stories);
	}

	private IEnumerator tutorial()
	{
		// The coroutine starts inside Execute, so the wait lets the view-update dispatch below go
		// out before the tutorial.
		yield return new WaitForEndOfFrame();
		if(!PlayerPrefs.HasKey("UICanvasStoryTutorial"))
		{
			dispatcher.Dispatch(EventGlobal.E_StoryTutorialShow);
			PlayerPrefs.SetInt("UICanvasStoryTutorial", 0);
		}
	}
}
