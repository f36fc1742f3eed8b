/*
 * Shows the generic pop-up canvas. If a UICanvasPopUp object exists, it re-enables the static
 * cached canvas. Otherwise it instantiates the Resources prefab, renames it and binds the scene
 * camera in ScreenSpaceOverlay mode. Missing pieces are logged, not thrown.
 */
using UnityEngine;

public class UICanvasPopUpShowCommand : BaseCommand
{
	/// <summary>
	/// Survives between executions; it reads as null once the object has been destroyed.
	/// </summary>
	public static Canvas canvas = null;

	public override void Execute()
	{
		var gameObject = GameObject.Find("UICanvasPopUp");
		if (!gameObject)
		{
			var prefab = Resources.Load("Prefabs/UI/UICanvasPopUp", typeof(GameObject));
			if (!prefab)
			{
				Log.Error("Resources.Load  prefab == NULL");
			}
			else
			{
				var newPrefab = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
				if (newPrefab != null)
				{
					newPrefab.transform.position = Vector3.one;
					// The exact name lets the hide command and the check above find this instance.
					newPrefab.name = "UICanvasPopUp";
					canvas = newPrefab.GetComponent<Canvas>();
					var cam = getCamera();
					if (cam != null)
					{
						var camOnScene = cam.GetComponent<Camera>();
						var canvasComponent = newPrefab.GetComponent<Canvas>();
						if (canvasComponent != null && camOnScene != null)
						{
							canvasComponent.renderMode = RenderMode.ScreenSpaceOverlay;
							canvasComponent.worldCamera = camOnScene;
						}
					}
					if (mediationBinder != null)
					{
						var view = newPrefab.GetComponent<BaseView>();
						if (view)
						{
						}

						else
						{
							Log.Error("UICanvasPopUp == NULL");
						}
					}
					
				}
			}
		}
		else
		{
			if (canvas != null)
				canvas.enabled = true;
			else
			{
				Log.Error("canvas UICanvasTestWindow == NULL");
			}
		}
		Log.Write("UICanvasTestWindow End");
	}
}
