/*
 * Finds the other-books canvas by its literal name, disables its Canvas and destroys the object. A
 * missing object is logged as an error.
 */
using UnityEngine;

public class UICanvasOtherBooksHideCommand : BaseCommand
{

    public override void Execute()
    {
        GameObject UICanvasOtherBooksGO = GameObject.Find("UICanvasOtherBooks");
		if(!UICanvasOtherBooksGO){
			Log.Error("GameObject.Find UICanvasOtherBooks == NULL");
		} else {
			UICanvasOtherBooksGO.GetComponent<Canvas>().enabled = false;
	        Object.Destroy(UICanvasOtherBooksGO);
			UICanvasOtherBooksGO = null;
		}

		Log.Write("UICanvasOtherBooksHideCommand");
    }
}
