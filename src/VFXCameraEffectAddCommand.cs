/*
 * Spawns the camera effect prefab named in a CameraEffectModel, parents it to the camera and
 * schedules its destruction after the model's duration. If an object named VFXCommand already
 * exists, it enables the static canvas instead.
 */
using UnityEngine;

public class VFXCameraEffectAddCommand : BaseCommand
{
	public static Canvas canvas = null;

	public override void Execute ()
	{
		Object obj = GameObject.Find ("VFXCommand");
		if (!obj) {
			CameraEffectModel cameraEffect = (CameraEffectModel)this.eventData.data;
			Object prefab = Resources.Load ("Prefabs/VFX/" + cameraEffect.effectName, typeof(GameObject));
			if (!prefab) {
				Log.Error ("Resources.Load  prefab == NULL");
			} else {
				GameObject GO = (GameObject)Object.Instantiate (prefab, Vector3.zero, Quaternion.identity);
				GO.transform.position = Vector3.one;
				GO.name = cameraEffect.effectName;
				GameObject camera = getCamera ();
				if (camera != null) {
					GO.transform.parent = camera.transform;
					GO.transform.localPosition = Vector3.zero;
					GO.transform.localRotation = Quaternion.identity;
				}
				// This is a delayed destroy: an effectDuration of 2 removes the effect about 2
				// seconds later.
				Object.Destroy (GO, cameraEffect.effectDuration);
			}
		} else if (canvas != null) {
			canvas.enabled = true;
		} else {
			Log.Error ("canvas VFXCommand == NULL");
		}
		Log.Write ("VFXCommand End");
	}
}
