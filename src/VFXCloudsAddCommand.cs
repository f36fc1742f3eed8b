/*
 * Spawns the VFXCloud prefab at the camera's local origin and destroys it after the float delay in
 * the event data. If an object named VFXCommand exists, the static canvas is enabled instead.
 */
using UnityEngine;

public class VFXCloudsAddCommand : BaseCommand
{
	public static Canvas canvas = null;

	public override void Execute ()
	{
		Object obj = GameObject.Find ("VFXCommand");
		if (!obj) {
			Object prefab = Resources.Load ("Prefabs/VFX/VFXCloud", typeof(GameObject));
			if (!prefab) {
				Log.Error ("Resources.Load  prefab == NULL");
			} else {
				GameObject GO = (GameObject)Object.Instantiate (prefab, Vector3.zero, Quaternion.identity);
				GO.transform.position = Vector3.one;
				GO.name = "VFXCloud";
				GameObject camera = getCamera ();
				// Without a camera, the cloud stays at Vector3.one in world space.
				if (camera != null) {
					GO.transform.parent = camera.transform;
					GO.transform.localPosition = Vector3.zero;
					GO.transform.localRotation = Quaternion.identity;
				}
				float effectDuration = (float)this.eventData.data;

				Object.Destroy (GO, effectDuration);
			}
		} else if (canvas != null) {
			canvas.enabled = true;
		} else {
			Log.Error ("canvas VFXCommand == NULL");
		}
		Log.Write ("VFXCommand End");
	}
}
