/*
 * Shows the end-of-series screen in one synchronous step. A missing object is loaded from
 * Resources, instantiated, named and tied to the loader camera. An existing object has the canvas
 * saved by the earlier load re-enabled. The command is never retained, so it finishes within
 * Execute.
 */
using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class UICanvasEndOfSeriesShowCommand : BaseCommand
{
    /// <summary>
    /// Static, so the found-object branch can re-enable the canvas stored by an earlier load.
    /// </summary>
    public static Canvas canvas = null;

    public UICanvasEndOfSeriesShowCommand() { }

    public override void Execute()
    {
        Object endOfSeries = GameObject.Find("UICanvasEndOfSeries");
        if (!endOfSeries)
        {
            var instancePrefab = Resources.Load("Prefabs/UI/UICanvasEndOfSeries", typeof(GameObject));

            if (!instancePrefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {
                GameObject instance = Object.Instantiate(instancePrefab, Vector3.zero, Quaternion.identity) as GameObject;
                instance.transform.position = Vector3.one;
                // The name must match the Find above and the one in the hide command.
                instance.name = "UICanvasEndOfSeries";
                canvas = instance.GetComponent<Canvas>();
                GameObject cameraObject = getCamera();
                if (cameraObject != null)
                {
                    Camera cam = cameraObject.GetComponent<Camera>();
                    Canvas canvasComponent = instance.GetComponent<Canvas>();
                    if (canvasComponent != null && cam != null)
                    {
                        // Camera space ties the canvas to the camera, as on the other screens.
                        canvasComponent.renderMode = RenderMode.ScreenSpaceCamera;
                        canvasComponent.worldCamera = cam;
                    }
                }
                
                if (mediationBinder != null)
                {
                    // Only the presence of a BaseView is checked, and its absence is logged. No
                    // mediation trigger is sent here.
                    BaseView view = instance.GetComponent<BaseView>();
                    if (view)
                    {
                    }
                    else
                    {
                        Log.Error("UICanvasEndOfSeries == NULL");
                    }
                }
            }
        }
        else
        {
            // This relies on the canvas stored when the object was first built; if none was
            // stored, the error is logged instead.
            if (canvas != null)
            {
                canvas.enabled = true;
            }
            else
            {
                Log.Error("canvas UICanvasEndOfSeries == NULL");
            }
        }

        Log.Write("UICanvasEndOfSeries End");
    }
}
