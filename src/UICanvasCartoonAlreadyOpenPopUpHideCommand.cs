/*
 * Disables and destroys the cartoon-already-open pop-up found by name. Unlike the other hide
 * commands, it does not log a missing object as an error.
 */
using UnityEngine;

public class UICanvasCartoonAlreadyOpenPopUpHideCommand : BaseCommand
{

    public override void Execute()
    {
        GameObject UICanvasCartoonAlreadyOpenPopUpGO = GameObject.Find(ConstText.UI.UICanvasCartoonAlreadyOpenPopUp);
		if(UICanvasCartoonAlreadyOpenPopUpGO){
			UICanvasCartoonAlreadyOpenPopUpGO.GetComponent<Canvas>().enabled = false;

	        Object.Destroy(UICanvasCartoonAlreadyOpenPopUpGO);
			UICanvasCartoonAlreadyOpenPopUpGO = null;
		}

		Log.Write("UICanvasCartoonAlreadyOpenPopUpHideCommand");
    }

}
