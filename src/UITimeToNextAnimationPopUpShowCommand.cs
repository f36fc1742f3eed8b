/*
 * Shows the time-to-next-animation pop-up. It creates the pop-up when no active object of that
 * name exists; otherwise it re-enables the canvas saved in a static field at the last creation. A
 * created pop-up gets a screen-space overlay canvas, and its BaseView is looked up only so an
 * error can be logged when it is absent. No mediation is triggered. The hide command destroys the
 * object, so the next show after a hide creates a fresh copy.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UITimeToNextAnimationPopUpShowCommand : BaseCommand
{
    /// <summary>
    /// This field is shared by all instances and overwritten on each creation. After its object is
    /// destroyed it still refers to the old canvas, and Unity's null comparison then treats it as
    /// null.
    /// </summary>
    public static Canvas canvas = null;
    public override void Execute()
    {
        GameObject UITimeToNextAnimationPopUp = GameObject.Find("UITimeToNextAnimationPopUp");

        // GameObject.Find sees only active objects, so an inactive pop-up counts as absent and
        // another copy is created.
        if (UITimeToNextAnimationPopUp == null)
        {
            Object UITimeToNextAnimationPopUpPrefab = Resources.Load("Prefabs/UI/UITimeToNextAnimationPopUp", typeof(GameObject));

            if (!UITimeToNextAnimationPopUpPrefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {

                GameObject goCreatedUITimeToNextAnimationPopUp = Object.Instantiate(UITimeToNextAnimationPopUpPrefab, Vector3.zero, Quaternion.identity) as GameObject;
                goCreatedUITimeToNextAnimationPopUp.transform.position = Vector3.one;
                // This name is what both this command's reuse check and the hide command search
                // for.
                goCreatedUITimeToNextAnimationPopUp.name = "UITimeToNextAnimationPopUp";

                // The canvas is stored before the camera step, so the reuse branch has it even
                // when no camera is found.
                canvas = goCreatedUITimeToNextAnimationPopUp.GetComponent<Canvas>();

                var cameraObject = getCamera();

                if (cameraObject != null)
                {
                    var camera = cameraObject.GetComponent<Camera>();
                    var canvas = goCreatedUITimeToNextAnimationPopUp.GetComponent<Canvas>();
                    if (canvas != null && camera != null)
                    {
                        canvas.renderMode = RenderMode.ScreenSpaceOverlay;
                        canvas.worldCamera = camera;
                    }
                }

                if (mediationBinder != null)
                {
                    BaseView view = goCreatedUITimeToNextAnimationPopUp.GetComponent<BaseView>();
                    if (!view)
                    {
                        Log.Error("UITimeToNextAnimationPopUp == NULL");
                    }
                }
            }
        }
        else
        {
            if (canvas != null)
            {
                // This re-shows a pop-up whose canvas was turned off while its object stayed
                // active.
                canvas.enabled = true;
            }
            else
            {
                Log.Error("canvas UITimeToNextAnimationPopUp == NULL");
            }
        }
        Log.Write("UITimeToNextAnimationPopUpShowCommand End");
    }

   
}
