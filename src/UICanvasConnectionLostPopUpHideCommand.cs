/*
 * Finds the connection-lost pop-up by name, disables its Canvas and destroys it. A missing object
 * is only logged.
 */
using UnityEngine;

public class UICanvasConnectionLostPopUpHideCommand : BaseCommand
{

    public override void Execute()
    {
        GameObject canvas = GameObject.Find(ConstText.UI.UICanvasConnectionLostPopUp);
		if(!canvas){
			Log.Error("GameObject.Find "+ConstText.UI.UICanvasConnectionLostPopUp+" == NULL");
		} else {
			canvas.GetComponent<Canvas>().enabled = false;

	        Object.Destroy(canvas);
			canvas = null;
		}

		Log.Write("UICanvasConnectionLostPopUpHideCommand");
    }

}
