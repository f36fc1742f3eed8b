/*
 * Disables the background Canvas found by name and keeps the object, so the show command can
 * enable it again without reloading the prefab.
 */
using UnityEngine;

public class UICanvasBackgroundHideCommand : BaseCommand
{

    public override void Execute()
    {
        GameObject UICanvasBackgroundGO = GameObject.Find(ConstText.UI.UICanvasBackground);
		if(!UICanvasBackgroundGO){
			Log.Error("GameObject.Find "+ConstText.UI.UICanvasBackground+" == NULL");
		} else {
			UICanvasBackgroundGO.GetComponent<Canvas>().enabled = false;
		}

		Log.Write("UICanvasBackgroundCommand");
    }

}
