/*
 * Shows the loading screen canvas. An existing UICanvasLoadingScreen object has its cached canvas
 * re-enabled. Otherwise the prefab is loaded from Resources, instantiated, renamed and bound to
 * the scene camera in ScreenSpaceCamera mode. Failures at any step are logged, and the command
 * still finishes.
 */
using UnityEngine;

public class UICanvasLoadingScreenShowCommand : BaseCommand
{
    /// <summary>
    /// Kept between executions so the existing-object path can re-enable the canvas; a destroyed
    /// canvas compares equal to null.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasLoadingScreen");
        if (!gameObject)
        {
            var prefab = Resources.Load("Prefabs/UI/UICanvasLoadingScreen", typeof(GameObject));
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
                    // Replacing the (Clone) suffix keeps this object findable by the name that the
                    // show and hide commands search for.
                    newPrefab.name = "UICanvasLoadingScreen";
                    canvas = newPrefab.GetComponent<Canvas>();
                    var cam = getCamera();
                    if (cam != null)
                    {
                        var camOnScene = cam.GetComponent<Camera>();
                        var canvasComponent = newPrefab.GetComponent<Canvas>();
                        if (canvasComponent != null && camOnScene != null)
                        {
                            canvasComponent.renderMode = RenderMode.ScreenSpaceCamera;
                            // If no camera is found, the canvas keeps the render settings stored
                            // in the prefab.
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
                            Log.Error("UICanvasLoadingScreen == NULL");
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
                Log.Error("canvas UICanvasLoadingScreen == NULL");
            }
        }
        Log.Write("UICanvasLoadingScreen End");
    }
}
