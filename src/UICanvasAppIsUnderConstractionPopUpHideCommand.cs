/*
 * Finds the app-under-construction pop-up by its ConstText name, disables its Canvas and destroys
 * it. A missing object is logged as an error, and the completion line is written in both cases.
 */
using UnityEngine;

public class UICanvasAppIsUnderConstractionPopUpHideCommand : BaseCommand
{

    public override void Execute()
    {
        GameObject UICanvasAppIsUnderConstractionPopUpGO = GameObject.Find(ConstText.UI.UICanvasAppIsUnderConstractionPopUp);
		if(!UICanvasAppIsUnderConstractionPopUpGO){
			Log.Error("GameObject.Find "+ConstText.UI.UICanvasAppIsUnderConstractionPopUp+" == NULL");
		} else {
			UICanvasAppIsUnderConstractionPopUpGO.GetComponent<Canvas>().enabled = false;

	        Object.Destroy(UICanvasAppIsUnderConstractionPopUpGO);
			UICanvasAppIsUnderConstractionPopUpGO = null;
		}

		Log.Write("UICanvasAppIsUnderConstractionPopUpHideCommand");
    }

}
