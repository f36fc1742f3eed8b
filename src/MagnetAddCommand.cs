/*
 * Instantiates the Magnet prefab from Resources when no object named Magnet exists. If one is
 * already present, it only logs an error.
 */
using UnityEngine;
using Vuforia;

public class MagnetAddCommand : BaseCommand
{
    public MagnetAddCommand()
	{
	}

	public override void Execute()
	{
		GameObject MagnetGameObject = GameObject.Find("Magnet");

		if (MagnetGameObject == null)
		{
			GameObject prefab = Resources.Load("Prefabs/Vuforia/Magnet", typeof(GameObject)) as GameObject;

			if (prefab == null)
			{
				Log.Error("Resources.Load  prefab == NULL");
			}
			else
			{
				GameObject instance = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
				// The instance is moved to (1,1,1) and renamed so that MagnetRemoveCommand can
				// find it by this exact name.
				instance.transform.position = Vector3.one;
				instance.name = "Magnet";
			}                       
        }
        else
        {
            Log.Error ("Magnet Redy");
		}
		Log.Write("MagnetAddCommand End");
	}
}
