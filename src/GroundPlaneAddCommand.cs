/*
 * Instantiates the GroundPlane prefab from Resources when no GroundPlane object exists and the
 * device supports ground plane. Otherwise it only logs an error.
 */
using UnityEngine;
using Vuforia;

public class GroundPlaneAddCommand : BaseCommand
{
    public GroundPlaneAddCommand()
	{
	}

	public override void Execute()
	{
		GameObject GroundPlaneGameObject = GameObject.Find("GroundPlane");
		bool GroundPlaneSupported = GroundPlaneSupportDevice.IsGroundPlaneSupported ();     
		// The else branch covers both an existing object and an unsupported device, so the same
		// message is logged in either case.
		if (GroundPlaneGameObject == null && GroundPlaneSupported)
        {
			var prefab = Resources.Load<GameObject>("Prefabs/Vuforia/GroundPlane");

			if (prefab == null)
			{
				Log.Error("Resources.Load  prefab == NULL");
			}
			else
			{
				GameObject instance = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
				// The instance is moved to (1,1,1) and renamed so that later Find calls by this
				// exact name locate it.
				instance.transform.position = Vector3.one;
				instance.name = "GroundPlane";
			}
        }
        else
        {
            Log.Error ("GroundPlane Redy");
		}
		Log.Write("GroundPlaneCommand End");
	}
}
