/*
 * Undoes marker mode when the marker is lost. If AR content is loaded under ARContent, it restarts
 * whichever of the terrain and positional device trackers is stopped. In every case it returns the
 * world center to the device.
 */
using UnityEngine;
using Vuforia;

public class ARMarkerLostCommand : BaseCommand
{
	public ARMarkerLostCommand()
	{
	}

	public override void Execute()
	{
		GameObject ARcontentRoot = GameObject.Find("ARContent");
		if (ARcontentRoot != null && ARcontentRoot.transform.childCount > 0)
		{
			SmartTerrain terrainTracker = TrackerManager.Instance.GetTracker<SmartTerrain>();

			if (terrainTracker != null && terrainTracker.IsActive == false)
			{
				terrainTracker.Start();
			}

			PositionalDeviceTracker deviceTracker = TrackerManager.Instance.GetTracker<PositionalDeviceTracker>();

			if (deviceTracker != null && deviceTracker.IsActive == false)
			{
				deviceTracker.Start();
			}
		}

		// This runs even when no content is loaded, so the world center always goes back to the
		// device.
		VuforiaARController.Instance.SetWorldCenterMode(VuforiaARController.WorldCenterMode.DEVICE);
	}
}
