/*
 * Turns the VuforiaBehaviour and DefaultInitializationErrorHandler components on the ARCamera
 * object back on, or logs an error when that object is missing.
 */
using UnityEngine;
using Vuforia;

public class VuforiaEnableCommand : BaseCommand
{	
	public override void Execute ()
	{
		Object ARCamera = GameObject.Find ("ARCamera");
		if (!ARCamera) {
			Log.Error ("canvas ARCamera not present in scene");
		} else {
			((GameObject)ARCamera).GetComponent<VuforiaBehaviour> ().enabled = true;
			((GameObject)ARCamera).GetComponent<DefaultInitializationErrorHandler> ().enabled = true;
		}
	}
}
