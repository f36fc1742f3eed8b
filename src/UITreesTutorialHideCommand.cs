/*
 * Hides and destroys the canvas named UICanvasTreesTutorial, and logs an error if no such object
 * exists.
 */
using UnityEngine;

public class UITreesTutorialHideCommand : BaseCommand
{
	public override void Execute ()
	{
		Object go = GameObject.Find ("UICanvasTreesTutorial");
		if (!go) {
			Log.Error ("GameObject.Find UICanvasTreesTutorial == NULL");
		} else {
			((GameObject)go).GetComponent<Canvas> ().enabled = false;
			// The canvas is disabled first because Destroy waits until the end of the frame.
			MonoBehaviour.Destroy (go);
			go = null;
		}
		Log.Write ("UITreesTutorialHideCommand");
	}
}
