/*
 * Destroys every active object whose name equals the given trackable's name. Objects carrying an
 * ImageTargetBehaviour are skipped, so the target itself stays and only the matching content is
 * removed.
 */
using UnityEngine;
using Vuforia;

public class UnloadARContentCommand : BaseCommand
{
	public UnloadARContentCommand()
	{
	}

	public override void Execute()
    {
        // A direct cast: a payload of another type throws, while null skips the search.
        TrackableBehaviour ARVumarkTarget = (TrackableBehaviour)eventData.data;

        if (ARVumarkTarget != null)
        {
            // FindObjectsOfType<GameObject> returns only active objects and scans the whole scene
            // on each run.
            GameObject[] ContentGameObjects = Object.FindObjectsOfType<GameObject>();

            foreach (GameObject go in ContentGameObjects)
            {
                if (go.name == ARVumarkTarget.TrackableName && go.GetComponent<ImageTargetBehaviour>() == null)
                {
                    Object.Destroy(go);
                }
            }
        }



        Log.Write("UnloadARContentCommand End");
    }
}
