/*
 * Finds the Android exit pop-up by name, disables its Canvas and destroys the object. If no object
 * by that name exists, it only logs an error.
 */
using UnityEngine;

public class UICanvasAndroidExitPopUpHideCommand : BaseCommand
{

    public override void Execute()
    {
        GameObject UICanvasAndroidExitPopUpGO = GameObject.Find(ConstText.UI.UICanvasAndroidExitPopUp);
		if(!UICanvasAndroidExitPopUpGO){
			Log.Error("GameObject.Find "+ConstText.UI.UICanvasAndroidExitPopUp+" == NULL");
		} else {
			UICanvasAndroidExitPopUpGO.GetComponent<Canvas>().enabled = false;

	        Object.Destroy(UICanvasAndroidExitPopUpGO);
			UICanvasAndroidExitPopUpGO = null;
		}

		Log.Write("UICanvasAndroidExitPopUpHideCommand");
    }

}
