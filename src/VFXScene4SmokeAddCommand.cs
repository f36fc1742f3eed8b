/*
 * Spawns the VFXSmokeScene4 prefab under the camera and destroys it after the float duration in
 * the event data. A call while one still exists enables the static canvas instead.
 */
using UnityEngine;

public class VFXScene4SmokeAddCommand : BaseCommand
{

	public static Canvas canvas = null;

	public override void Execute ()
	{
		Object obj = GameObject.Find ("VFXSmokeScene4");
		if (!obj) {
			Object prefab = Resources.Load ("Prefabs/VFX/VFXSmokeScene4", typeof(GameObject));
			if (!prefab) {
				Log.Error ("Resources.Load  prefab == NULL");
			} else {
				GameObject GO = (GameObject)Object.Instantiate (prefab, Vector3.zero, Quaternion.identity);
				GO.transform.position = Vector3.one;
				GO.name = "VFXSmokeScene4";
				GameObject camera = getCamera ();
				if (camera != null) {
					GO.transform.parent = camera.transform;
					GO.transform.localPosition = Vector3.zero;
					GO.transform.localRotation = Quaternion.identity;
				}
				// The data must be a boxed float; any other boxed type throws
				// InvalidCastException.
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
