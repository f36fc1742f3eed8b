/*
 * Finds the debug canvas by its UIDebugCanvasView component rather than by name, destroys its
 * object, and unloads unused assets. When no view is found, it only logs an error.
 */
using UnityEngine;
using strange.extensions.mediation.api;

public class UICanvasDebugHideCommand : BaseCommand
{
	public UICanvasDebugHideCommand()
	{
	}

	public override void Execute()
	{
		UIDebugCanvasView UIDebugCanvasView = Object.FindObjectOfType<UIDebugCanvasView>();
		var UIDebugGameObject = UIDebugCanvasView != null ? UIDebugCanvasView.gameObject : null;
		if (UIDebugGameObject == null)
		{
			Log.Error("GameObject.Find UIDebugCanvasView == NULL");
		}
		else
		{
			GameObject.Destroy(UIDebugGameObject);
			UIDebugGameObject = null;
			Resources.UnloadUnusedAssets();
		}
		// This unload runs whether or not a canvas was found, so a successful hide unloads twice.
		Resources.UnloadUnusedAssets();
		Log.Write("UICanvasDebugHideCommand");
	}
}
