using UnityEngine;

/// <summary>
/// Destroys the HUD; its view's RemoveView then clears the AR content and stops the camera.
/// </summary>
public class UICanvasHUDHideCommand : BaseCommand
{
	public override void Execute()
	{
		GameObject hud = GameObject.Find("UICanvasHUD");
		if (!hud)
		{
			Log.Error("GameObject.Find UICanvasHUD == NULL");
		}
		else
		{
			hud.GetComponent<Canvas>().enabled = false;
			Object.Destroy(hud);
			UICanvasHUDShowCommand.canvas = null;
		}
		Log.Write("UICanvasHUDHideCommand");
	}
}
