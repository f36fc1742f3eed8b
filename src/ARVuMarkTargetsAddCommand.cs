/*
 * Puts a single ARVuMarkTargets object in the scene by instantiating its prefab from Resources,
 * only when no object of that name is found. If one already exists, it is left as is and an error
 * is logged.
 */
using UnityEngine;
using Vuforia;

public class ARVuMarkTargetsAddCommand : BaseCommand
{
    public ARVuMarkTargetsAddCommand()
	{
	}

	public override void Execute()
	{
		GameObject ARVuMarkTargetsGameObject = GameObject.Find("ARVuMarkTargets");

		if (ARVuMarkTargetsGameObject == null)
		{
			GameObject prefab = Resources.Load("Prefabs/Vuforia/ARVuMarkTargets", typeof(GameObject)) as GameObject;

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
				instance.name = "ARVuMarkTargets";
			}
        }
        else
        {
            Log.Error ("ARVuMarkTargets Redy");
		}
		Log.Write("ARVuMarkTargetsAddCommand End");
	}
}
