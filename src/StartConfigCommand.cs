/*
 * Creates LoadARContentCommand directly, calls getARContentName with an empty string, and sends a
 * copy of its trackable-name dictionary to the test window.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartConfigCommand : BaseCommand
{
	public StartConfigCommand(){}

	public override void Execute() 
	{
		LoadARContentCommand contentLoader = new LoadARContentCommand();
		contentLoader.getARContentName(string.Empty);
		Dictionary<string,string> trackableNames = new Dictionary<string, string>(contentLoader.ARContentTrackableNameBase);

		dispatcher.Dispatch(EventGlobal.E_UITestWindowShow,trackableNames);
	}
}
