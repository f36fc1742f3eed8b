/*
 * Shows the HUD canvas. It hides the background and logs analytics. If a UICanvasHUD object
 * already exists, it re-enables the canvas cached in the static field. Otherwise it instantiates
 * the canvas from Resources, attaches the scene camera, triggers its mediator and shows the
 * tutorial on first use.
 */
using UnityEngine;

public class UICanvasHUDShowCommand : BaseCommand
{
    /// <summary>
    /// Shared across executions, so a later call can re-enable the canvas it created; after the
    /// object is destroyed, Unity's null comparison treats it as null.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
		dispatcher.Dispatch(EventGlobal.E_UICanvasBackgroungHide);
        eventTracking.LogEvent("Enter_Camera_Window");
        var gameObject = GameObject.Find("UICanvasHUD");
        if (!gameObject)
        {
            var prefab = Resources.Load("Prefabs/UI/UICanvasHUD", typeof(GameObject));
            if (!prefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {
                Resources.UnloadUnusedAssets();
                var newPrefab = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                if (newPrefab != null)
                {
                    newPrefab.transform.position = Vector3.one;
                    // Renaming drops the (Clone) suffix, so GameObject.Find matches this name next
                    // time.
                    newPrefab.name = "UICanvasHUD";
                    canvas = newPrefab.GetComponent<Canvas>();
                    var cam = getCamera();
                    if (cam != null)
                    {
                        var camOnScene = cam.GetComponent<Camera>();
                        var canvasComponent = newPrefab.GetComponent<Canvas>();
                        if (canvasComponent != null && camOnScene != null)
                        {
                            canvasComponent.renderMode = RenderMode.ScreenSpaceOverlay;
                            canvasComponent.worldCamera = camOnScene;
                        }
                    }
                    if (mediationBinder != null)
                    {
                        var view = newPrefab.GetComponent<BaseView>();
                        if (view)
                        {
                            // The view was created by this command, so AWAKE is triggered by hand
                            // to let the mediation binder attach its mediator.
                            mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                            if(!PlayerPrefs.HasKey("UICanvasHUDTutorial"))
                            {
                                dispatcher.Dispatch(EventGlobal.E_HUDTutorialShow);
                                // Only the presence of the key is checked, so the tutorial is
                                // dispatched once until the preference is cleared, whatever value
                                // is stored.
                                PlayerPrefs.SetInt("UICanvasHUDTutorial", 0);
                            }
                        }

                        else
                        {
                            Log.Error("UICanvasHUD == NULL");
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
                Log.Error("canvas UICanvasHUD == NULL");
            }
        }
        Log.Write("UICanvasHUD End");
    }
}
