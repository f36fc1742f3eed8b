using System.Collections.Generic;
using UnityEngine;

public class StartConfigCommand : BaseCommand
{
	public StartConfigCommand(){}

	public override void Execute() 
	{
		LoadARContentCommand il2 = new LoadARContentCommand();
		il2.getARContentName(string.Empty);
		// Copied so the test window gets its own dictionary rather than the loader's.
		Dictionary<string,string> nms = new Dictionary<string, string>(il2.ARContentTrackableNameBase);

		dispatcher.Dispatch(EventGlobal.E_UITestWindowShow,nms);
	}
}
