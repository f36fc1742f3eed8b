/*
 * Starts the Vuforia camera device and resets the ARCamera object to the origin with identity
 * rotation, or logs an error if no ARCamera exists.
 */
using UnityEngine;
using Vuforia;

public class VuforiaAddARCameraCommand : BaseCommand
{
	
	public override void Execute ()
	{
		Object ARCamera = GameObject.Find ("ARCamera");
		if (!ARCamera) {
			Log.Error ("canvas ARCamera is not Redy");
		} else {
			CameraDevice.Instance.Start ();
			((GameObject)ARCamera).transform.position = Vector3.zero;
			((GameObject)ARCamera).transform.rotation = Quaternion.identity;
		}
	}
	

}
