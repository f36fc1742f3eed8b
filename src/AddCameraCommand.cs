/*
 * Instantiates the ARCamera prefab from Resources once, names it so other commands can find it by
 * name, and attaches CameraView; an existing camera only produces an error log.
 */
using UnityEngine;

public class AddCameraCommand : BaseCommand
{
	public AddCameraCommand(){}

	public override void Execute() 
	{
		Object existingCamera = GameObject.Find("ARCamera");

		if(!existingCamera)
		{
			Object resourses_prefab = Resources.Load("Prefabs/Vuforia/ARCamera", typeof(GameObject));
			if(!resourses_prefab)
			{
				Log.Error("Resources.Load  prefab == NULL");
			}
			else
			{
				GameObject ARCamera = (Object.Instantiate(resourses_prefab, Vector3.zero, Quaternion.identity) as GameObject);
				ARCamera.transform.position = Vector3.one;
				ARCamera.name = "ARCamera";
				ARCamera.AddComponent<CameraView>();
			}
		}
		else
		{
			Log.Error("ARCamera Redy");
		}

		Log.Write("AddCameraCommand End");
	}
}
