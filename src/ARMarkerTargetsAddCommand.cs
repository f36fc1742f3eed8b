/*
 * Puts a single ARMarkerTargets object in the scene by instantiating its prefab from Resources,
 * only when no object of that name is found. If one already exists, it is left as is and an error
 * is logged.
 */
using UnityEngine;
using Vuforia;

public class ARMarkerTargetsAddCommand : BaseCommand
{
    public ARMarkerTargetsAddCommand()
	{
	}

	public override void Execute()
	{
		GameObject ARMarkerTargetsGameObject = GameObject.Find("ARMarkerTargets");

		if (ARMarkerTargetsGameObject == null)
		{
			GameObject prefab = Resources.Load("Prefabs/Vuforia/ARMarkerTargets", typeof(GameObject)) as GameObject;

			if (prefab == null)
			{
                Log.Error ("Resources.Load  prefab == NULL");
			}
			else
			{
				GameObject instance = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
				// The instance is moved to (1,1,1) right after being created at the origin. It is
				// renamed so that later Find calls by this exact name locate it instead of the
				// default "(Clone)" name.
				instance.transform.position = Vector3.one;
				instance.name = "ARMarkerTargets";
			}
        }
        else
        {
            Log.Error ("ARMarkerTargets Redy");
		}
		Log.Write("ARMarkerTargetsAddCommand End");
	}
}
