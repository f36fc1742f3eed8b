/*
 * Shows the settings canvas. When a UICanvasSettings object already exists, it re-enables the
 * statically cached canvas. Otherwise it loads, instantiates and renames the Resources prefab and
 * binds the scene camera in ScreenSpaceCamera mode. Each missing piece is logged without stopping
 * the command.
 */
using UnityEngine;

public class UICanvasSettingsShowCommand : BaseCommand
{
    /// <summary>
    /// Shared between executions. The existing-object path relies on it, and it compares as null
    /// once the canvas is destroyed.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasSettings");
        if (!gameObject)
        {
            var prefab = Resources.Load("Prefabs/UI/UICanvasSettings", typeof(GameObject));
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
                    // Replaces the (Clone) name so the lookups by name in the show and hide
                    // commands match.
                    newPrefab.name = "UICanvasSettings";
                    canvas = newPrefab.GetComponent<Canvas>();
                    var cam = getCamera();
                    if (cam != null)
                    {
                        var camOnScene = cam.GetComponent<Camera>();
                        var canvasComponent = newPrefab.GetComponent<Canvas>();
                        if (canvasComponent != null && camOnScene != null)
                        {
                            canvasComponent.renderMode = RenderMode.ScreenSpaceCamera;
                            // Runs only when both a camera object and its Camera component were
                            // found.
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
                            Log.Error("UICanvasSettings == NULL");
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
                Log.Error("canvas UICanvasSettings == NULL");
            }
        }
        Log.Write("UICanvasSettings End");
    }
}
