/*
 * Stops the Vuforia camera device and any active smart terrain or positional device tracker, but
 * only when an ARCamera object exists. The closing log is written either way.
 */
using UnityEngine;
using Vuforia;

public class VuforiaDeleteARCameraCommand : BaseCommand
{
	public override void Execute ()
	{
		Object ARCamera = GameObject.Find ("ARCamera");
		if (!ARCamera) {
			Log.Error ("canvas ARCamera not present in scene");
		} else {
			CameraDevice.Instance.Stop ();

			// Each tracker is stopped only if it is present and active.
			SmartTerrain internalSmartTerrainTracker = TrackerManager.Instance.GetTracker<SmartTerrain>();
			if (internalSmartTerrainTracker != null)
			{
				if (internalSmartTerrainTracker.IsActive)
				{
					internalSmartTerrainTracker.Stop();
				}
			}
			PositionalDeviceTracker deviceTracker =
				TrackerManager.Instance.GetTracker<PositionalDeviceTracker>();
			if (deviceTracker != null)
			{
				if (deviceTracker.IsActive)
				{
					deviceTracker.Stop();
				}
			}
		}
		Log.Write ("VuforiaAddARCameraCommand End");
	}
}
