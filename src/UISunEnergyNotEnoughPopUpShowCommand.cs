/*
 * Creates the not-enough-sun-energy pop-up from its prefab and names it UISunEnergyNotEnoughPopUp
 * so the hide command can find it. When getCamera returns an object, the canvas is drawn through
 * that object's Camera. The BaseView on the pop-up is then handed to the mediation binder with
 * AWAKE. Only a missing prefab prevents creation; a missing camera is skipped without logging, and
 * a missing view is logged.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UISunEnergyNotEnoughPopUpShowCommand : BaseCommand
{
    public override void Execute()
    {
        Object UISunEnergyNotEnoughPopUpPrefab = Resources.Load("Prefabs/UI/UISunEnergyNotEnoughPopUp", typeof(GameObject));

        if (!UISunEnergyNotEnoughPopUpPrefab)
        {
            Log.Error("Resources.Load  prefab == NULL");
        }
        else
        {
            GameObject UISunEnergyNotEnoughPopUpGO = Object.Instantiate(UISunEnergyNotEnoughPopUpPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            UISunEnergyNotEnoughPopUpGO.transform.position = Vector3.one;
            // Replaces the (Clone) name Instantiate assigns, because the hide command matches the
            // exact name.
            UISunEnergyNotEnoughPopUpGO.name = "UISunEnergyNotEnoughPopUp";

            var cameraObject = getCamera();

            if (cameraObject != null)
            {
                var camera = cameraObject.GetComponent<Camera>();
                var canvas = UISunEnergyNotEnoughPopUpGO.GetComponent<Canvas>();
                if (canvas != null && camera != null)
                {
                    // ScreenSpaceCamera is set only when both the canvas and the Camera component
                    // exist; otherwise the prefab's render mode stays.
                    canvas.renderMode = RenderMode.ScreenSpaceCamera;
                    canvas.worldCamera = camera;
                }
            }

            // Without a binder, the pop-up exists but is never mediated.
            if (mediationBinder != null)
            {
                BaseView view = UISunEnergyNotEnoughPopUpGO.GetComponent<BaseView>();
                if (view)
                {
                    mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                } else
                {
                    Log.Error("UISunEnergyNotEnoughPopUp == NULL");
                }
            }
        }
    }
}
