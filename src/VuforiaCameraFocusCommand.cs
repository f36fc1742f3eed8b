/*
 * Restarts the camera in the default direction: it stops the object tracker and the camera,
 * reinitialises the camera, then starts both again. Execute ignores the result.
 */
using UnityEngine;
using Vuforia;

public class VuforiaCameraFocusCommand : BaseCommand
{
	public override void Execute ()
	{
		RestartCamera (CameraDevice.CameraDirection.CAMERA_DEFAULT);		
	}

	public bool RestartCamera (CameraDevice.CameraDirection direction)
	{
		ObjectTracker objectTracker = TrackerManager.Instance.GetTracker<ObjectTracker> ();
		if (objectTracker != null)
			objectTracker.Stop ();

		CameraDevice.Instance.Stop ();
		CameraDevice.Instance.Deinit ();

		// Each failing step returns false at once and leaves later steps undone, so the tracker
		// stays stopped.
		if (!CameraDevice.Instance.Init (direction)) {
			Debug.Log ("Failed to init camera for direction: " + direction.ToString ());
			return false;
		}

		if (!CameraDevice.Instance.Start ()) {
			Debug.Log ("Failed to start camera for direction: " + direction.ToString ());
			return false;
		}

		if (objectTracker != null && !objectTracker.Start ()) {
			Debug.Log ("Failed to restart the Tracker.");
			return false;
		}

		return true;
	}
}
