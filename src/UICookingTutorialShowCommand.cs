/*
 * Creates the cooking tutorial from its Resources prefab, names it UICanvasCookingTutorial so
 * UICookingTutorialHideCommand can find it, and renders its canvas through the camera from
 * getCamera. Its UITutorialView is then handed to the mediation binder with the AWAKE event. Only
 * a missing prefab stops the command. A missing camera, canvas component or view is only logged or
 * skipped, and the object remains in the scene.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UICookingTutorialShowCommand : BaseCommand
{
    public override void Execute()
    {
        Object UICookingTutorialPrefab = Resources.Load("Prefabs/UI/UICanvasCookingTutorial", typeof(GameObject));

        if (!UICookingTutorialPrefab)
        {
            Log.Error("Resources.Load  prefab == NULL");
        }
        else
        {
            // The spawn position passed here is replaced on the next line by Vector3.one.
            GameObject UICookingTutorialGO = Object.Instantiate(UICookingTutorialPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            UICookingTutorialGO.transform.position = Vector3.one;
            // Without this rename the object would be called UICanvasCookingTutorial(Clone) and
            // the hide command's exact-name lookup would miss it.
            UICookingTutorialGO.name = "UICanvasCookingTutorial";

            var cameraObject = getCamera();

            if (cameraObject != null)
            {
                var camera = cameraObject.GetComponent<Camera>();
                var canvas = UICookingTutorialGO.GetComponent<Canvas>();
                if (canvas != null && camera != null)
                {
                    canvas.renderMode = RenderMode.ScreenSpaceCamera;
                    canvas.worldCamera = camera;
                }
            }
            else
            {
                Log.Error("NOT Found CAMERA");
            }
            // When the binder is null the tutorial still appears, but no mediation is triggered
            // for it.
            if (mediationBinder != null)
            {
                UITutorialView view = UICookingTutorialGO.GetComponent<UITutorialView>();
                if (view)
                {
                    mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                }
                else
                {
                    Log.Error("UITutorialView == NULL");
                }
            }
        }
    }
}
