using UnityEngine;
using Vuforia;

/// <summary>
/// Mirror of ARMarkerLostCommand for VuMarks. The payload is not read: it is an int in the map chain.
/// </summary>
public class VuMarkLostCommand : BaseCommand
{
	public override void Execute()
	{
		GameObject ARcontentRoot = GameObject.Find("ARContent");
		if (ARcontentRoot != null && ARcontentRoot.transform.childCount > 0)
		{
			SmartTerrain terrainTracker = TrackerManager.Instance.GetTracker<SmartTerrain>();
			if (terrainTracker != null && !terrainTracker.IsActive)
			{
				terrainTracker.Start();
			}
			PositionalDeviceTracker deviceTracker = TrackerManager.Instance.GetTracker<PositionalDeviceTracker>();
			if (deviceTracker != null && !deviceTracker.IsActive)
			{
				deviceTracker.Start();
			}
		}
		VuforiaARController.Instance.SetWorldCenterMode(VuforiaARController.WorldCenterMode.DEVICE);
	}
}
