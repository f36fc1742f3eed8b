/*
 * Removes the MagicHeiricaneCamera object: its canvas is disabled and the object destroyed, or an
 * error is logged when none is found.
 */
using UnityEngine;

public class VFXMagicHeiricaneDellCommand : BaseCommand
{
	public static Canvas canvas = null;

	public override void Execute ()
	{
		Object go = GameObject.Find ("MagicHeiricaneCamera");
		if (!go) {
			Log.Error ("GameObject.Find MagicHeiricaneCamera == NULL");
		} else {
			((GameObject)go).GetComponent<Canvas> ().enabled = false;
			MonoBehaviour.Destroy (go);
			go = null;
		}
		Log.Write ("VFXMagicHeiricaneDell");
	}
}
