/*
 * Clears the selected heroic story and dispatches the stories model to refresh its view.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class HeroicStoriesDeselectStoryCommand : BaseCommand
{
	[Inject]
	public HeroicStories stories {get; private set;}
	
	public override void Execute()
	{
		stories.DeselectStory();
		dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateView, stories);
	}
}
