/*
 * Hides and destroys the canvas named UICanvasStoriesTutorial, and logs an error if no such object
 * exists.
 */
using UnityEngine;

public class UIStoriesTutorialHideCommand : BaseCommand
{
	public override void Execute ()
	{
		Object go = GameObject.Find ("UICanvasStoriesTutorial");
		if (!go) {
			Log.Error ("GameObject.Find UICanvasStoriesTutorial == NULL");
		} else {
			((GameObject)go).GetComponent<Canvas> ().enabled = false;
			// The canvas is disabled first because Destroy waits until the end of the frame.
			MonoBehaviour.Destroy (go);
			go = null;
		}
		Log.Write ("UIStoriesTutorialHideCommand");
	}

}
