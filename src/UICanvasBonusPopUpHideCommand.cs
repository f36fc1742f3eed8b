/*
 * Disables the Canvas of the bonus pop-up found by name and destroys the object. When no such
 * object exists, it only logs an error.
 */
using UnityEngine;

public class UICanvasBonusPopUpHideCommand : BaseCommand
{

    public override void Execute()
    {
        GameObject UICanvasBonusPopUpGO = GameObject.Find(ConstText.UI.UICanvasBonusPopUp);
		if(!UICanvasBonusPopUpGO){
			Log.Error("GameObject.Find "+ConstText.UI.UICanvasBonusPopUp+" == NULL");
		} else {
			UICanvasBonusPopUpGO.GetComponent<Canvas>().enabled = false;

	        Object.Destroy(UICanvasBonusPopUpGO);
			UICanvasBonusPopUpGO = null;
		}

		Log.Write("UICanvasBonusPopUpHideCommand");
    }

}
