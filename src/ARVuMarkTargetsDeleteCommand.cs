/*
 * Destroys the ARVuMarkTargets object found by name, logs an error when none is present, and logs
 * completion either way.
 */
using UnityEngine;

public class ARVuMarkTargetsDeleteCommand : BaseCommand
{
	public ARVuMarkTargetsDeleteCommand()
	{
	}

	public override void Execute()
	{
		GameObject ARVuMarkTargetsGameObject = GameObject.Find("ARVuMarkTargets");
		if (ARVuMarkTargetsGameObject == null)
		{
            Log.Error("canvas ARVuMarkTargets not present in scene");
		}
		else
		{
			// Object.Destroy takes effect at the end of the frame, so a Find in the same frame can
			// still return the object.
			Object.Destroy(ARVuMarkTargetsGameObject);
			ARVuMarkTargetsGameObject = null;
		}

		Log.Write("ARVuMarkTargetsDeleteCommand End");
	}
}
