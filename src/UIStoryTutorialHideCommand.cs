/*
 * Hides and destroys the canvas named UICanvasStoryTutorial, and logs an error if no such object
 * exists.
 */
using UnityEngine;

public class UIStoryTutorialHideCommand : BaseCommand
{
	public override void Execute ()
	{
		Object go = GameObject.Find ("UICanvasStoryTutorial");
		if (!go) {
			Log.Error ("GameObject.Find UICanvasStoryTutorial == NULL");
		} else {
			((GameObject)go).GetComponent<Canvas> ().enabled = false;
			// The canvas is disabled first because Destroy waits until the end of the frame.
			MonoBehaviour.Destroy (go);
			go = null;
		}
		Log.Write ("UIStoryTutorialHideCommand");
	}
}
