/*
 * Hides the UICanvasPopUp canvas at once and destroys its object at frame end; a missing object is
 * only logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasPopUpHideCommand : BaseCommand
{
	public override void Execute()
	{
		var gameObject = GameObject.Find("UICanvasPopUp");
		if (!gameObject)
		{
			Log.Error("GameObject.Find UICanvasPopUp == NULL");
		}
		else
		{
			gameObject.GetComponent<Canvas>().enabled = false;
			Destroy(gameObject);
			gameObject = null;
		}
		Log.Write("UICanvasPopUpHideCommand");
	}
}
