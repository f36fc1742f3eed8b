/*
 * Switches tracking to marker mode when a marker is found. It stops the terrain and positional
 * device trackers if they are running and anchors the world to the first detected target. It then
 * resets the pose of every marker target, and of the AR content root and its first child, to the
 * origin with no rotation.
 */
using UnityEngine;
using Vuforia;

public class ARMarkerFindCommand : BaseCommand
{
	public ARMarkerFindCommand()
	{
	}

	public override void Execute()
	{
		SmartTerrain terrainTracker = TrackerManager.Instance.GetTracker<SmartTerrain>();

		if (terrainTracker != null && terrainTracker.IsActive)
		{
			terrainTracker.Stop();
		}
        
		PositionalDeviceTracker deviceTracker = TrackerManager.Instance.GetTracker<PositionalDeviceTracker>();

		if (deviceTracker != null && deviceTracker.IsActive)
		{
			deviceTracker.Stop();
		}
        
		VuforiaARController.Instance.SetWorldCenterMode(VuforiaARController.WorldCenterMode.FIRST_TARGET);

		// GameObject.Find returns null when no active ARMarkerTargets object exists, so the
		// transform read here needs that object in the scene.
		Transform targets = GameObject.Find("ARMarkerTargets").transform;
		foreach (Transform target in targets)
		{
			target.position = Vector3.zero;
			target.rotation = Quaternion.identity;
		}

		GameObject ARcontentRoot = GameObject.Find("ARContent");
		// The root and its content are only reset when some content has been loaded under it
		// (childCount > 0).
		if (ARcontentRoot != null && ARcontentRoot.transform.childCount > 0)
		{
			ARcontentRoot.transform.position = Vector3.zero;
			ARcontentRoot.transform.rotation = Quaternion.identity;

            GameObject ARcontent = ARcontentRoot.transform.GetChild(0).gameObject;
			ARcontent.transform.position = Vector3.zero;
			ARcontent.transform.rotation = Quaternion.identity;
        }
        
    }
}
