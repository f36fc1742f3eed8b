/*
 * Loads the cooking feed tutorial prefab from Resources and creates a copy under the exact name
 * the matching hide command searches for. The copy's canvas is then drawn through the camera from
 * getCamera, and its UITutorialView is passed to the mediation binder. Only a missing prefab stops
 * the command; a missing camera, canvas or view is logged or skipped, and the object still exists.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UICookingFeedTutorialShowCommand : BaseCommand
{
    public override void Execute()
    {
        Object UICookingFeedTutorialPrefab = Resources.Load("Prefabs/UI/UICanvasCookingTutorial2", typeof(GameObject));

        // Resources.Load returns null when no asset exists at the path, and Unity's bool test on
        // an Object is false for null.
        if (!UICookingFeedTutorialPrefab)
        {
            Log.Error("Resources.Load  prefab == NULL");
        }
        else
        {
            GameObject UICookingFeedTutorialGO = Object.Instantiate(UICookingFeedTutorialPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            UICookingFeedTutorialGO.transform.position = Vector3.one;
            // Instantiate adds a (Clone) suffix to the name, so renaming lets GameObject.Find in
            // UICookingFeedTutorialHideCommand match it.
            UICookingFeedTutorialGO.name = "UICanvasCookingTutorial2";

            var cameraObject = getCamera();

            if (cameraObject != null)
            {
                var camera = cameraObject.GetComponent<Camera>();
                var canvas = UICookingFeedTutorialGO.GetComponent<Canvas>();
                if (canvas != null && camera != null)
                {
                    // When the camera or the canvas component is missing, the canvas keeps the
                    // render settings stored in the prefab.
                    canvas.renderMode = RenderMode.ScreenSpaceCamera;
                    canvas.worldCamera = camera;
                }
            }
            else
            {
                Log.Error("NOT Found CAMERA");
            }

            // Without a binder, the tutorial is shown but no AWAKE mediation is triggered for its
            // view.
            if (mediationBinder != null)
            {
                UITutorialView view = UICookingFeedTutorialGO.GetComponent<UITutorialView>();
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
