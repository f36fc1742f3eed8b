/*
 * Creates the ARContent object from a Resources prefab and parents it to ARCamera, but only when
 * no active ARContent exists; otherwise it logs an error and adds nothing.
 */
using UnityEngine;

public class ARContentAddCommand : BaseCommand 
{
	public ARContentAddCommand(){}

	public override void Execute() 
	{
		Object existingContent = GameObject.Find("ARContent");
		if(!existingContent)
		{

			Object resourses_prefab = Resources.Load("Prefabs/Vuforia/ARContent", typeof(GameObject));
			if(!resourses_prefab)
			{
				Log.Error("Resources.Load  prefab == NULL");
			}
			else
			{
				GameObject AR = GameObject.Find("ARCamera");
				GameObject contentAR = Object.Instantiate(resourses_prefab, Vector3.zero, Quaternion.identity) as GameObject;
				contentAR.transform.position = Vector3.one;
				contentAR.name = "ARContent";
				// An active ARCamera must already exist, or AR is null and this line throws.
				contentAR.transform.parent = AR.transform;
			}
		}
		else
		{
			Log.Error("ARContent Redy");
		}

		Log.Write("ARContentAddCommand End");
	}
}
