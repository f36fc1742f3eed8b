/*
 * Shows the parent gate canvas. An existing UICanvasParentGate object has the canvas cached by an
 * earlier run re-enabled. Otherwise its Resources prefab is instantiated, renamed and rendered in
 * ScreenSpaceCamera mode through the scene camera. Each failure point only logs an error.
 */
using UnityEngine;

public class UICanvasParentGateShowCommand : BaseCommand
{
    /// <summary>
    /// Static, so it outlives the command instance; after the hide command destroys the object, it
    /// compares equal to null.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasParentGate");
        if (!gameObject)
        {
            var prefab = Resources.Load("Prefabs/UI/UICanvasParentGate", typeof(GameObject));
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
                    // Renamed so that GameObject.Find by the exact name succeeds, as Instantiate
                    // appends (Clone).
                    newPrefab.name = "UICanvasParentGate";
                    canvas = newPrefab.GetComponent<Canvas>();
                    var cam = getCamera();
                    if (cam != null)
                    {
                        var camOnScene = cam.GetComponent<Camera>();
                        var canvasComponent = newPrefab.GetComponent<Canvas>();
                        if (canvasComponent != null && camOnScene != null)
                        {
                            canvasComponent.renderMode = RenderMode.ScreenSpaceCamera;
                            // Both the camera object and its Camera component must exist before
                            // the canvas is bound.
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
                            Log.Error("UICanvasParentGate == NULL");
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
                Log.Error("canvas UICanvasParentGate == NULL");
            }
        }
        Log.Write("UICanvasParentGate End");
    }
}
