/*
 * Shows the already-open popup for a vumark passed in as the event data. A new popup gets the
 * value on its view before camera and mediation setup. An existing one has its view updated and
 * its cached canvas re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;

public class UICanvasVumarkAlreadyOpenPopUpShowCommand : BaseCommand
{
    public static Canvas canvas = null;

    public UICanvasVumarkAlreadyOpenPopUpShowCommand() {}
    public override void Execute()
    {
        int vumark = -1;
        // Unboxing requires the data to be a boxed int; null or any other type throws before any
        // UI is touched.
        vumark = (int) eventData.data;
        GameObject menu = GameObject.Find("UICanvasVumarkAlreadyOpenPopUp");
		if (!menu)
		{
            Object prefab = Resources.Load("Prefabs/UI/UICanvasVumarkAlreadyOpenPopUp", typeof(GameObject)) as GameObject;
            if (!prefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {
                GameObject go = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                go.transform.position = Vector3.one;
                go.name = "UICanvasVumarkAlreadyOpenPopUp";
                go.GetComponent<UICanvasVumarkAlreadyOpenPopUpView>().vumark = vumark;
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

                // Only verifies that a BaseView is there; no AWAKE is triggered here.
                if (mediationBinder != null)
                {
                    BaseView view = go.GetComponent<BaseView>();
                    if (!view)
                    {
                        Log.Error("UICanvasVumarkAlreadyOpenPopUp == NULL");
                    }
                }
            }
        }
        else if (canvas != null)
        {
            // Refreshes the vumark on the found popup, so a repeat show reflects the newest value
            // rather than the first.
            menu.GetComponent<UICanvasVumarkAlreadyOpenPopUpView>().vumark = vumark;
            canvas.enabled = true;
        }
        else
        {
            Log.Error("canvas UICanvasVumarkAlreadyOpenPopUp == NULL");
        }
		Log.Write("UICanvasVumarkAlreadyOpenPopUpShowCommand End");
    }
}
