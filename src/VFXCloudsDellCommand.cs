/*
 * Hides and destroys the object named VFXCloud, as spawned by VFXCloudsAddCommand, and logs an
 * error when it is absent.
 */
using UnityEngine;

public class VFXCloudsDellCommand : BaseCommand
{
	public static Canvas canvas = null;

	public override void Execute ()
	{
		Object go = GameObject.Find ("VFXCloud");
		if (!go) {
			Log.Error ("GameObject.Find VFXCloud == NULL");
		} else {
			((GameObject)go).GetComponent<Canvas> ().enabled = false;
			MonoBehaviour.Destroy (go);
			go = null;
		}
		Log.Write ("VFXCloudsDellCommand");
	}
}
