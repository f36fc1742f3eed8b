/*
 * Finds the congratulations pop-up by name, disables its Canvas and destroys it. When none exists,
 * it logs an error and then writes the completion line.
 */
using UnityEngine;

public class UICanvasCongratsPopUpHideCommand : BaseCommand
{

    public override void Execute()
    {
        GameObject UICanvasCongratsPopUpGO = GameObject.Find(ConstText.UI.UICanvasCongratsPopUp);
		if(!UICanvasCongratsPopUpGO){
			Log.Error("GameObject.Find "+ConstText.UI.UICanvasCongratsPopUp+" == NULL");
		} else {
			UICanvasCongratsPopUpGO.GetComponent<Canvas>().enabled = false;

	        Object.Destroy(UICanvasCongratsPopUpGO);
			UICanvasCongratsPopUpGO = null;
		}

		Log.Write("UICanvasCongratsPopUpHideCommand");
    }

}
