/*
 * Creates the general pop-up from its prefab as UICanvasPopUp and puts its canvas in screen-space
 * overlay mode. It then triggers mediation for the UIPopUpView and fills the view from the
 * PopUpModel in eventData.data. Once the prefab loads, the object is always created; a missing
 * view or missing data is only logged. UIPopUpHideCommand removes the object by that name.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIPopUpShowCommand : BaseCommand
{
    public override void Execute()
    {
        Object uiPopUpPrefab = Resources.Load("Prefabs/UI/UICanvasPopUp", typeof(GameObject));

        if (!uiPopUpPrefab)
        {
            Log.Error("Resources.Load  prefab == NULL");
        }
        else
        {
            GameObject goUIPopUp = Object.Instantiate(uiPopUpPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            goUIPopUp.transform.position = Vector3.one;
            goUIPopUp.name = "UICanvasPopUp";
            // Moves the new root object to the first position in the scene hierarchy.
            goUIPopUp.transform.SetAsFirstSibling();

            // The view is fetched before the camera step but is used only after it.
            UIPopUpView view = goUIPopUp.GetComponent<UIPopUpView>();

            var cameraObject = getCamera();

            if (cameraObject != null)
            {
                var camera = cameraObject.GetComponent<Camera>();
                var popUpCanvas = goUIPopUp.GetComponent<Canvas>();
                if (popUpCanvas != null && camera != null)
                {
                    popUpCanvas.renderMode = RenderMode.ScreenSpaceOverlay;
                    popUpCanvas.worldCamera = camera;
                }
            }
            
            if (view)
            {
                mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                // This is a direct cast: data of another type throws InvalidCastException, while
                // null reaches the logging branch below.
                PopUpModel data = (PopUpModel)eventData.data;
                if (data != null)
                {
                    // The data is applied after the AWAKE trigger, so the view is mediated before
                    // it is filled.
                    view.InitPopUp(data);
                }
                else
                {
                    Log.Error("eventData.data == NULL");
                }
            }
            else
            {
                Log.Error("View == NULL");
            }
        }
        Log.Write("PopUpShowCommand");
    }

}
