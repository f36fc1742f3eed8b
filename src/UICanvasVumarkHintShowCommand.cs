/*
 * Shows the vumark hint inside a container transform passed as event data. A new hint is
 * instantiated under that container, set to screen-space-camera on the main camera and awakened
 * through the mediation binder. An existing hint is re-enabled after its canvas is looked up again
 * on the found object.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;

public class UICanvasVumarkHintShowCommand : BaseCommand
{
    public static Canvas canvas = null;

    public UICanvasVumarkHintShowCommand() {}
    public override void Execute()
    {
        GameObject menu = GameObject.Find("UICanvasVumarkHint");
		if (!menu)
		{
            Object prefab = Resources.Load("Prefabs/UI/UICanvasVumarkHint", typeof(GameObject)) as GameObject;
            if (!prefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {
                // Frees unreferenced assets before the new hint is created.
                Resources.UnloadUnusedAssets();
                Transform container = eventData.data as Transform;
                // A missing container is logged but not returned on; Instantiate then runs with a
                // null parent, which places the hint at the scene root.
                if(container == null)
                {
                    Log.Error("UICanvasVumarkHint container == null!");
                }

                GameObject go = Object.Instantiate(prefab, container) as GameObject;
                go.name = "UICanvasVumarkHint";
                canvas = go.GetComponent<Canvas>();

				GameObject cameraMain = getCamera();
				if (cameraMain != null)
				{
					Camera cameraComp = cameraMain.GetComponent<Camera>();
					Canvas mainCanvasComp = go.GetComponent<Canvas>();
					if (mainCanvasComp != null && cameraComp != null)
					{
						mainCanvasComp.renderMode = RenderMode.ScreenSpaceCamera;
						mainCanvasComp.worldCamera = cameraComp;
					}
				}

                if (mediationBinder != null)
                {
                    BaseView view = go.GetComponent<BaseView>();
                    if (!view)
                    {
                        Log.Error("UICanvasVumarkHint == NULL");
                    }
                    else
                    {
                        mediationBinder.Trigger(MediationEvent.AWAKE, view);
                    }
                }
            }
        }
        else
        {
            // The static field is refreshed from the found object rather than reused, so a
            // reference left from a destroyed hint is never enabled.
            canvas = menu.GetComponent<Canvas>();
            if (canvas != null)
            {
                canvas.enabled = true;
            }
            else
            {
                Log.Error("canvas UICanvasVumarkHint == NULL");
            }
        }
		Log.Write("UICanvasVumarkHint End");
    }
}
