/*
 * Shows the credits screen synchronously. If no object with that name exists, the prefab is
 * loaded, instantiated, named and put in camera space on the loader camera. If one exists, the
 * canvas saved by the earlier load is re-enabled. No Retain is used, so the command ends within
 * Execute.
 */
using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class UICanvasCreditsShowCommand : BaseCommand
{
    /// <summary>
    /// Static, so the found-object branch can re-enable the canvas stored by an earlier load.
    /// </summary>
    public static Canvas canvas = null;

    public UICanvasCreditsShowCommand() { }

    public override void Execute()
    {
        Object credits = GameObject.Find("UICanvasCredits");
        if (!credits)
        {
            var instancePrefab = Resources.Load("Prefabs/UI/UICanvasCredits", typeof(GameObject));

            if (!instancePrefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {
                GameObject instance = Object.Instantiate(instancePrefab, Vector3.zero, Quaternion.identity) as GameObject;
                instance.transform.position = Vector3.one;
                // The name must match the Find above and the one in the hide command.
                instance.name = "UICanvasCredits";
                canvas = instance.GetComponent<Canvas>();
                GameObject cameraObject = getCamera();
                if (cameraObject != null)
                {
                    Camera cam = cameraObject.GetComponent<Camera>();
                    Canvas canvasComponent = instance.GetComponent<Canvas>();
                    if (canvasComponent != null && cam != null)
                    {
                        canvasComponent.renderMode = RenderMode.ScreenSpaceCamera;
                        canvasComponent.worldCamera = cam;
                    }
                }
                
                if (mediationBinder != null)
                {
                    // The BaseView is only checked for presence, and a missing one is logged. No
                    // mediation trigger is sent here.
                    BaseView view = instance.GetComponent<BaseView>();
                    if (view)
                    {
                    }
                    else
                    {
                        Log.Error("UICanvasCredits == NULL");
                    }
                }
            }
        }
        else
        {
            if (canvas != null)
            {
                canvas.enabled = true;
            }
            else
            {
                Log.Error("canvas UICanvasCredits == NULL");
            }
        }

        Log.Write("UICanvasCredits End");
    }
}
