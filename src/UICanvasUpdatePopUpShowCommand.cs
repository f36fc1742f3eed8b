/*
 * Shows the update popup, instantiating its prefab when no object of that name exists and
 * otherwise re-enabling the canvas cached in the static field. The new canvas is set to overlay
 * mode with the main camera assigned.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;

public class UICanvasUpdatePopUpShowCommand : BaseCommand
{
    /// <summary>
    /// Static, so it outlives each command instance; the show path only reads it when an object
    /// with the popup's name is found.
    /// </summary>
    public static Canvas canvas = null;

    public UICanvasUpdatePopUpShowCommand() {}
    public override void Execute()
    {
        GameObject menu = GameObject.Find("UICanvasUpdatePopUp");
		if (!menu)
		{
            Object prefab = Resources.Load("Prefabs/UI/UICanvasUpdatePopUp", typeof(GameObject)) as GameObject;
            if (!prefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {
                GameObject go = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                go.transform.position = Vector3.one;
                go.name = "UICanvasUpdatePopUp";
                canvas = go.GetComponent<Canvas>();

				GameObject cameraMain = getCamera();
				if (cameraMain != null)
				{
					Camera cameraComp = cameraMain.GetComponent<Camera>();
					Canvas mainCanvasComp = go.GetComponent<Canvas>();
					if (mainCanvasComp != null && cameraComp != null)
					{
						mainCanvasComp.renderMode = RenderMode.ScreenSpaceOverlay;
						mainCanvasComp.worldCamera = cameraComp;
					}
				}

                // Only checks that a BaseView is present and logs otherwise; this command triggers
                // no mediation AWAKE event.
                if (mediationBinder != null)
                {
                    BaseView view = go.GetComponent<BaseView>();
                    if (!view)
                    {
                        Log.Error("UICanvasUpdatePopUp == NULL");
                    }
                }
            }
        }
        else if (canvas != null)
        {
            canvas.enabled = true;
        }
        else
        {
            Log.Error("canvas UICanvasUpdatePopUp == NULL");
        }
		Log.Write("UICanvasUpdatePopUp End");
    }
}
