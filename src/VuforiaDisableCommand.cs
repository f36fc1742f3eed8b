/*
 * Turns off the VuforiaBehaviour and DefaultInitializationErrorHandler components on the ARCamera
 * object, or logs an error when that object is missing.
 */
using UnityEngine;
using Vuforia;

public class VuforiaDisableCommand : BaseCommand
{
	public override void Execute ()
	{
		Object ARCamera = GameObject.Find ("ARCamera");
		if (!ARCamera) {
			Log.Error ("canvas ARCamera not present in scene");
		} else {
			((GameObject)ARCamera).GetComponent<VuforiaBehaviour> ().enabled = false;
			((GameObject)ARCamera).GetComponent<DefaultInitializationErrorHandler> ().enabled = false;
		}
	}
}
