/*
 * Shows the instructions canvas. If an object named UICanvasInstructions exists, the canvas cached
 * from an earlier run is re-enabled. Otherwise the prefab is loaded from Resources, instantiated,
 * renamed and set to render in ScreenSpaceCamera mode with the scene camera. A missing prefab,
 * BaseView or cached canvas is only logged.
 */
using UnityEngine;

public class UICanvasInstructionsShowCommand : BaseCommand
{
    /// <summary>
    /// Static, so the reference survives between executions; once the object is destroyed, Unity's
    /// overloaded null check reports it as null.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasInstructions");
        if (!gameObject)
        {
            var prefab = Resources.Load("Prefabs/UI/UICanvasInstructions", typeof(GameObject));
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
                    // The name must match the Find call above and the hide command's lookup, so
                    // the (Clone) suffix is replaced.
                    newPrefab.name = "UICanvasInstructions";
                    canvas = newPrefab.GetComponent<Canvas>();
                    var cam = getCamera();
                    if (cam != null)
                    {
                        var camOnScene = cam.GetComponent<Camera>();
                        var canvasComponent = newPrefab.GetComponent<Canvas>();
                        if (canvasComponent != null && camOnScene != null)
                        {
                            canvasComponent.renderMode = RenderMode.ScreenSpaceCamera;
                            // The camera is assigned only when getCamera returns an object that
                            // carries a Camera component.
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
                            Log.Error("UICanvasInstructions == NULL");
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
                Log.Error("canvas UICanvasInstructions == NULL");
            }
        }
        Log.Write("UICanvasInstructions End");
    }
}
