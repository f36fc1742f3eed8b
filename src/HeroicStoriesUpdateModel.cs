/*
 * Only dispatches the stories model so its view refreshes.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class HeroicStoriesUpdateModel : BaseCommand
{
	[Inject]
	public HeroicStories stories {get; private set;}

	public override void Execute()
	{
		dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateView, stories);
	}
}
