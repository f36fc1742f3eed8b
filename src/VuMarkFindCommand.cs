/*
 * Stops the smart terrain and positional device trackers, makes the first detected target the
 * world center, and resets each marker target and the first AR content child to the origin.
 */
using UnityEngine;
using Vuforia;

public class VuMarkFindCommand : BaseCommand
{
	public override void Execute ()
	{
		SmartTerrain internalSmartTerrainTracker = TrackerManager.Instance.GetTracker<SmartTerrain> ();
		if (internalSmartTerrainTracker != null) {
			if (internalSmartTerrainTracker.IsActive) {
				internalSmartTerrainTracker.Stop ();
			}
		}
		PositionalDeviceTracker deviceTracker = TrackerManager.Instance.GetTracker<PositionalDeviceTracker> ();
		if (deviceTracker != null) {
			if (deviceTracker.IsActive) {
				deviceTracker.Stop ();
			}
		}
		VuforiaARController.Instance.SetWorldCenterMode (VuforiaARController.WorldCenterMode.FIRST_TARGET);
		// Needs an object named ARMarkerTargets: otherwise Find returns null and reading transform
		// throws.
		Transform targets = GameObject.Find ("ARMarkerTargets").transform;
		// Iterating a Transform visits only its direct children.
		foreach (Transform target in targets) {
			target.position = Vector3.zero;
			target.rotation = Quaternion.identity;
		}
		GameObject ARContent = GameObject.Find ("ARContent");
		if (ARContent != null && ARContent.transform.childCount > 0) {
			GameObject content =ARContent.transform.GetChild (0).gameObject;
			content.transform.position = Vector3.zero;
			content.transform.rotation = Quaternion.identity;
		}
	}
}
