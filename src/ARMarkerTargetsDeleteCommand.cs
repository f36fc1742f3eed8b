/*
 * Destroys the ARMarkerTargets object found by name, logs an error when none is present, and logs
 * completion either way.
 */
using UnityEngine;

public class ARMarkerTargetsDeleteCommand : BaseCommand
{
	public ARMarkerTargetsDeleteCommand()
	{
	}

	public override void Execute()
	{
		GameObject ARMarkerTargetsGameObject = GameObject.Find("ARMarkerTargets");
		if (ARMarkerTargetsGameObject == null)
		{
            Log.Error("canvas ARMarkerTargets not present in scene");
		}
		else
		{
			// Object.Destroy takes effect at the end of the frame, so a Find in the same frame can
			// still return the object.
			Object.Destroy(ARMarkerTargetsGameObject);
			ARMarkerTargetsGameObject = null;
		}

		Log.Write("ARMarkerTargetsDeleteCommand End");
	}
}
