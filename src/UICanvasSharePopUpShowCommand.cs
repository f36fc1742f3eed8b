/*
 * Shows the share pop-up canvas. An existing UICanvasSharePopUp object just has the statically
 * cached canvas re-enabled. Otherwise the Resources prefab is instantiated, renamed and bound to
 * the scene camera in ScreenSpaceOverlay mode. A missing prefab, BaseView or cached canvas is
 * logged, and execution continues.
 */
using UnityEngine;

public class UICanvasSharePopUpShowCommand : BaseCommand
{
    /// <summary>
    /// Kept across executions for the re-enable path; it reads as null after the hide command
    /// destroys the object.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasSharePopUp");
        if (!gameObject)
        {
            var prefab = Resources.Load("Prefabs/UI/UICanvasSharePopUp", typeof(GameObject));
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
                    // Renamed because Instantiate appends (Clone), and the hide command finds the
                    // object by this exact name.
                    newPrefab.name = "UICanvasSharePopUp";
                    canvas = newPrefab.GetComponent<Canvas>();
                    var cam = getCamera();
                    if (cam != null)
                    {
                        var camOnScene = cam.GetComponent<Camera>();
                        var canvasComponent = newPrefab.GetComponent<Canvas>();
                        if (canvasComponent != null && camOnScene != null)
                        {
                            canvasComponent.renderMode = RenderMode.ScreenSpaceOverlay;
                            // Skipped when getCamera returns null or the object has no Camera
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
                            Log.Error("UICanvasSharePopUp == NULL");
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
                Log.Error("canvas UICanvasSharePopUp == NULL");
            }
        }
        Log.Write("UICanvasSharePopUp End");
    }
}
