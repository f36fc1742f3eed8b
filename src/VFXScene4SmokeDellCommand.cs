/*
 * Disables the canvas of the object named VFXSmokeScene4 and destroys it. When none is found, it
 * logs an error along with the closing message.
 */
using UnityEngine;

public class VFXScene4SmokeDellCommand : BaseCommand
{
	public static Canvas canvas = null;

	public override void Execute ()
	{
		Object go = GameObject.Find ("VFXSmokeScene4");
		if (!go) {
			Log.Error ("GameObject.Find MagicHeiricaneCamera == NULL");
		} else {
			((GameObject)go).GetComponent<Canvas> ().enabled = false;
			MonoBehaviour.Destroy (go);
			go = null;
		}
		Log.Write ("VFXSmokeScene4eDell");
	}
}
