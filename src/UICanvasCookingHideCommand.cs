/*
 * Asks the cooking screen's view to hide, optionally with a fade, and destroys the screen when the
 * view calls Hide back. Retain keeps the command open until that callback releases it.
 */
using UnityEngine;

public class UICanvasCookingHideCommand : BaseCommand
{
    private GameObject obj;
    public override void Execute()
    {
        bool fade = (bool)eventData.data;
        obj = GameObject.Find(ConstText.UI.UICanvasCookingScreen);
		if(!obj){
			Log.Error("GameObject.Find "+ConstText.UI.UICanvasCookingScreen+" == NULL");
		} else {
			var scr=obj.GetComponent<UICookingScreenView>();
			Retain();
			scr.Hide(fade,Hide);
		}

		Resources.UnloadUnusedAssets();
		Log.Write("UICanvasCookingHideCommand");
    }

	/// <summary>
	/// Callback from the view: it releases the command, destroys the screen and dispatches the
	/// event that makes the mini-games menu buttons interactable.
	/// </summary>
	private void Hide(){
		Release();
		obj.GetComponent<Canvas>().enabled = false;
        Object.Destroy(obj);
		obj = null;
		Resources.UnloadUnusedAssets();
        dispatcher.Dispatch(EventGlobal.E_UIMiniGamesSwitchMenuSetButtonsInteractable);
	}
}
