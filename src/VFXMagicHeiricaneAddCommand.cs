/*
 * Spawns the MagicHeiricaneCamera prefab as a child of the camera and destroys it after the float
 * duration in the event data. Unlike the cloud commands, it checks for its own name, so a second
 * call while one exists enables the static canvas instead of spawning another.
 */
using UnityEngine;

public class VFXMagicHeiricaneAddCommand : BaseCommand
{

	
	public static Canvas canvas = null;

	public override void Execute ()
	{
		Object obj = GameObject.Find ("MagicHeiricaneCamera");
		if (!obj) {
			Object prefab = Resources.Load ("Prefabs/VFX/MagicHeiricaneCamera", typeof(GameObject));
			if (!prefab) {
				Log.Error ("Resources.Load  prefab == NULL");
			} else {
				GameObject GO = (GameObject)Object.Instantiate (prefab, Vector3.zero, Quaternion.identity);
				GO.transform.position = Vector3.one;
				GO.name = "MagicHeiricaneCamera";
				GameObject camera = getCamera ();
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
