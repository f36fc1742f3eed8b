/*
 * Spawns the VFXCloudScene3 prefab at the camera's local origin and destroys it after a delay
 * taken from the event data. If an object named VFXCommand exists, the static canvas is enabled
 * instead.
 */
using UnityEngine;

public class VFXCloudeScene3Command : BaseCommand
{
	public static Canvas canvas = null;

	public override void Execute ()
	{
		Object obj = GameObject.Find ("VFXCommand");
		if (!obj) {
			Object prefab = Resources.Load ("Prefabs/VFX/VFXCloudScene3", typeof(GameObject));
			if (!prefab) {
				Log.Error ("Resources.Load  prefab == NULL");
			} else {
				GameObject GO = (GameObject)Object.Instantiate (prefab, Vector3.zero, Quaternion.identity);
				GO.transform.position = Vector3.one;
				GO.name = "VFXCloudScene3";
				GameObject camera = getCamera ();
				if (camera != null) {
					GO.transform.parent = camera.transform;
					GO.transform.localPosition = Vector3.zero;
					GO.transform.localRotation = Quaternion.identity;
				}
				// This is an unboxing cast: data must be a boxed float, and a boxed int or double
				// throws InvalidCastException.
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
