/*
 * Shows the help pop-up synchronously. A missing object is loaded from Resources, instantiated,
 * named and given the loader camera. An existing object has the canvas saved by the earlier load
 * re-enabled. Nothing is retained, so the command ends within Execute.
 */
using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class UICanvasHelpPopUpShowCommand : BaseCommand
{
    /// <summary>
    /// Static, so the found-object branch can re-enable the canvas stored by an earlier load.
    /// </summary>
    public static Canvas canvas = null;

    public UICanvasHelpPopUpShowCommand() { }

    public override void Execute()
    {
        Object helpPopUp = GameObject.Find("UICanvasHelpPopUp");
        if (!helpPopUp)
        {
            var instancePrefab = Resources.Load("Prefabs/UI/UICanvasHelpPopUp", typeof(GameObject));

            if (!instancePrefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {
                GameObject instance = Object.Instantiate(instancePrefab, Vector3.zero, Quaternion.identity) as GameObject;
                instance.transform.position = Vector3.one;
                // The name must match the Find above and the one in the hide command.
                instance.name = "UICanvasHelpPopUp";
                canvas = instance.GetComponent<Canvas>();
                GameObject cameraObject = getCamera();
                if (cameraObject != null)
                {
                    Camera cam = cameraObject.GetComponent<Camera>();
                    Canvas canvasComponent = instance.GetComponent<Canvas>();
                    if (canvasComponent != null && cam != null)
                    {
                        // Like the find-vumark pop-up, this one uses overlay mode, which draws
                        // over the whole screen instead of through the camera.
                        canvasComponent.renderMode = RenderMode.ScreenSpaceOverlay;
                        canvasComponent.worldCamera = cam;
                    }
                }
                
                if (mediationBinder != null)
                {
                    // Only the presence of a BaseView is checked, and its absence is logged. No
                    // mediation trigger is sent.
                    BaseView view = instance.GetComponent<BaseView>();
                    if (view)
                    {
                    }
                    else
                    {
                        Log.Error("UICanvasHelpPopUp == NULL");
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
                Log.Error("canvas UICanvasHelpPopUp == NULL");
            }
        }

        Log.Write("UICanvasHelpPopUp End");
    }
}
