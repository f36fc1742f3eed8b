/*
 * Shows the rate pop-up canvas. When an object named UICanvasRatePopUp exists, only the static
 * cached canvas is re-enabled. Otherwise the Resources prefab is instantiated at Vector3.one,
 * renamed and rendered in ScreenSpaceCamera mode through the scene camera. Failures are logged,
 * and the command still completes.
 */
using UnityEngine;

public class UICanvasRatePopUpShowCommand : BaseCommand
{

    /// <summary>
    /// Read on later runs to re-enable the canvas; a destroyed canvas compares as null, which sends
    /// that path to the error log.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasRatePopUp");
        if (!gameObject)
        {
            var prefab = Resources.Load("Prefabs/UI/UICanvasRatePopUp", typeof(GameObject));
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
                    // Instantiate names the copy with a (Clone) suffix, so it is renamed to match
                    // the Find lookups.
                    newPrefab.name = "UICanvasRatePopUp";
                    canvas = newPrefab.GetComponent<Canvas>();
                    var cam = getCamera();
                    if (cam != null)
                    {
                        var camOnScene = cam.GetComponent<Camera>();
                        var canvasComponent = newPrefab.GetComponent<Canvas>();
                        if (canvasComponent != null && camOnScene != null)
                        {
                            canvasComponent.renderMode = RenderMode.ScreenSpaceCamera;
                            // Assigned only when getCamera yields an object with a Camera
                            // component.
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
                            Log.Error("UICanvasRatePopUp == NULL");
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
                Log.Error("canvas UICanvasRatePopUp == NULL");
            }
        }
        Log.Write("UICanvasRatePopUp End");
    }
}
