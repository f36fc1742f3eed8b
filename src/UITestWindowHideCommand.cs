/*
 * Destroys the test window object found by name without disabling its Canvas first. A missing
 * object is logged as an error.
 */
using UnityEngine;

public class UITestWindowHideCommand : BaseCommand
{

	public override void Execute()
	{
		var go= GameObject.Find(ConstText.UI.UICanvasTestWindow);
		if(!go){
			Log.Error("GameObject.Find "+ConstText.UI.UICanvasTestWindow+" == NULL");
		} else {
			Object.Destroy(go);
			go=null;
		}

		Log.Write("UICanvasTestWindowHideCommand");
	}

}
