/*
 * Shows the map canvas. When an object named UICanvasMap exists, it re-enables the statically
 * cached canvas; otherwise it loads, instantiates and renames the Resources prefab. A new instance
 * renders in ScreenSpaceOverlay mode with the scene camera assigned. A missing prefab, BaseView or
 * cached canvas is logged rather than thrown.
 */
using UnityEngine;

public class UICanvasMapShowCommand : BaseCommand
{
    /// <summary>
    /// Set only when a new instance is made; a destroyed instance makes it compare as null.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasMap");
        if (!gameObject)
        {
            var prefab = Resources.Load("Prefabs/UI/UICanvasMap", typeof(GameObject));
            if (!prefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {
                Resources.UnloadUnusedAssets();
                var newPrefab = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                if (newPrefab != null)
                {
                    newPrefab.transform.position = Vector3.one;
                    // The fixed name lets the Find above and the hide command locate this
                    // instance, since Instantiate appends (Clone).
                    newPrefab.name = "UICanvasMap";
                    canvas = newPrefab.GetComponent<Canvas>();
                    var cam = getCamera();
                    if (cam != null)
                    {
                        var camOnScene = cam.GetComponent<Camera>();
                        var canvasComponent = newPrefab.GetComponent<Canvas>();
                        if (canvasComponent != null && camOnScene != null)
                        {
                            canvasComponent.renderMode = RenderMode.ScreenSpaceOverlay;
                            // Runs only when getCamera returns an object with a Camera and the
                            // prefab has a Canvas.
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
                            Log.Error("UICanvasMap == NULL");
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
                Log.Error("canvas UICanvasMap == NULL");
            }
        }
        Log.Write("UICanvasMap End");
    }
}
