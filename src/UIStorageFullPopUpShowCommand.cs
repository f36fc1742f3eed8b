/*
 * Creates the storage-full pop-up from its prefab under the name UIStorageFullPopUp, which is the
 * name the hide command looks up. It sets the canvas to screen-space overlay without asking for a
 * camera, then triggers mediation for the BaseView on the object. A missing prefab stops the
 * command; a missing view is only logged.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIStorageFullPopUpShowCommand : BaseCommand
{
    public override void Execute()
    {
        Object UIStorageFullPopUpPrefab = Resources.Load("Prefabs/UI/UIStorageFullPopUp", typeof(GameObject));

        if (!UIStorageFullPopUpPrefab)
        {
            Log.Error("Resources.Load  prefab == NULL");
        }
        else
        {
            GameObject UIStorageFullPopUpGO = Object.Instantiate(UIStorageFullPopUpPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            UIStorageFullPopUpGO.transform.position = Vector3.one;
            UIStorageFullPopUpGO.name = "UIStorageFullPopUp";
            Canvas canvas = UIStorageFullPopUpGO.GetComponent<Canvas>();
            if (canvas != null)
            {
                // Overlay mode draws the canvas over the whole screen without a camera, so no
                // getCamera lookup happens here.
                canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            }
            if (mediationBinder != null)
            {
                // GetComponent with the base type also returns a component of any class derived
                // from BaseView.
                BaseView view = UIStorageFullPopUpGO.GetComponent<BaseView>();
                if (view)
                {
                    mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                } else
                {
                    Log.Error("UIStorageFullPopUp == NULL");
                }
            }
        }
    }
}
