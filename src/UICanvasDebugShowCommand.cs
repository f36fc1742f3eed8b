/*
 * Shows the debug UI. On the first run it instantiates the UIDebug prefab, renders it through the
 * camera from getCamera above lower-ordered canvases, and triggers the mediation AWAKE event for
 * its view. Later runs find the existing UIDebug object and re-enable the canvas kept in the
 * static field.
 */
using UnityEngine;
using strange.extensions.mediation.api;

public class UICanvasDebugShowCommand : BaseCommand
{
	/// <summary>
	/// Static, so it survives across command instances. It is set when the UI is first created and
	/// reused by later runs.
	/// </summary>
	public static Canvas canvas = null;

	public UICanvasDebugShowCommand()
	{
	}

	public override void Execute()
	{
		GameObject UIDebugGameObject = GameObject.Find("UIDebug");
		if (UIDebugGameObject == null)
		{
			GameObject prefab = Resources.Load("Prefabs/UI/UIDebug", typeof(GameObject)) as GameObject;
			if (prefab == null)
			{
				Log.Error("Resources.Load  Prefabs/UI/UIDebug == NULL");
			}
			else
			{
				GameObject instance = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
				instance.transform.position = Vector3.one;
				instance.name = "UIDebug";
				instance.transform.SetAsLastSibling ();
				canvas = instance.GetComponent<Canvas> ();

				GameObject camera = getCamera ();

				if (camera != null)
				{
					var comp = camera.GetComponent<Camera>();
					Canvas UICanvasComp = instance.GetComponent<Canvas>();
					if (UICanvasComp != null && comp != null)
					{
						UICanvasComp.renderMode = RenderMode.ScreenSpaceCamera;
						UICanvasComp.worldCamera = comp;
						// A sorting order of 20 draws this canvas over canvases with a lower
						// order.
						UICanvasComp.sortingOrder = 20;
					}
				}

				if (mediationBinder != null)
				{
					UIDebugCanvasView comp = instance.GetComponent<UIDebugCanvasView>();
					if (comp)
					{
						// Lets the mediation binder attach the view's mediator to this view.
						mediationBinder.Trigger(MediationEvent.AWAKE, comp);

					}
					else
					{
						Log.Error("UIDebug == NULL");
					}

				}
			}
		}
		else
		{
            // If the UIDebug object was not created by this command, the static canvas is null and
            // only an error is logged.
            if ( canvas != null )
            {
			    canvas.enabled = true;
            }
            else
            {
                Log.Error("canvas UIDebug == NULL");
            }
		}
		Log.Write("DebugPanelShowCommand End");
	}
}
