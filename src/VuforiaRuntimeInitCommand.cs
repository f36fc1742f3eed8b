/*
 * Looks for an ARCamera object on the first call only. The static flag is set even when the lookup
 * fails, so later calls just log.
 */
using UnityEngine;
using Vuforia;

public class VuforiaRuntimeInitCommand : BaseCommand
{
	static bool InitVuforia = false;

	public override void Execute ()
	{
		Log.Write ("VuforiaRuntimeInitCommand");
		if (!InitVuforia) {
			Object ARCamera = GameObject.Find ("ARCamera");
			if (!ARCamera) {
				Log.Error ("canvas ARCamera not present in scene");
			}
			InitVuforia = true;
		} else {
			Log.Write ("Vuforia Init Redy");
		}
	}

}
