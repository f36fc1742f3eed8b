using UnityEngine;

public class UICanvasCartoonAlreadyOpenPopUpHideCommand : BaseCommand
{

    public override void Execute()
    {
        GameObject UICanvasHomeScreenGO = GameObject.Find(ConstText.UI.UICanvasCartoonAlreadyOpenPopUp);
		// Unlike the other hide commands, a missing popup is ignored without logging.
		if(UICanvasHomeScreenGO){
			UICanvasHomeScreenGO.GetComponent<Canvas>().enabled = false;

	        Object.Destroy(UICanvasHomeScreenGO);
			UICanvasHomeScreenGO = null;
		}

		Log.Write("UICanvasCartoonAlreadyOpenPopUpHideCommand");
    }

}
