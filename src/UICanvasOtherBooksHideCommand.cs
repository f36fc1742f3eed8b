using UnityEngine;

public class UICanvasOtherBooksHideCommand : BaseCommand
{

    public override void Execute()
    {
        GameObject UICanvasSettingsGO = GameObject.Find("UICanvasOtherBooks");
		if(!UICanvasSettingsGO){
			Log.Error("GameObject.Find UICanvasOtherBooks == NULL");
		} else {
			// Disabled first because Destroy removes the object only at the end of the frame.
			UICanvasSettingsGO.GetComponent<Canvas>().enabled = false;
	        Object.Destroy(UICanvasSettingsGO);
			UICanvasSettingsGO = null;
		}

		Log.Write("UICanvasOtherBooksHideCommand");
    }
}
