/*
 * Hides and destroys the canvas named UICanvasStartMenuTutorial, and logs an error if no such
 * object exists.
 */
using UnityEngine;

public class UIStartMenuTutorialHideCommand : BaseCommand
{
	public override void Execute ()
	{
		Object go = GameObject.Find ("UICanvasStartMenuTutorial");
		if (!go) {
			Log.Error ("GameObject.Find UICanvasStartMenuTutorial == NULL");
		} else {
			((GameObject)go).GetComponent<Canvas> ().enabled = false;
			// The canvas is disabled first because Destroy waits until the end of the frame.
			MonoBehaviour.Destroy (go);
			go = null;
		}
		Log.Write ("UIStartMenuTutorialHideCommand");
	}
}
