/*
 * Instantiates a new clear-cache confirmation from its prefab, binds its canvas to the main camera
 * in screen-space-camera mode and awakens its view.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;

public class UIConfirmClearCachePopUpShowCommand : BaseCommand
{
    public UIConfirmClearCachePopUpShowCommand() {}
    public override void Execute()
    {
        // No lookup for an existing copy is made, so each execution adds another popup, while the
        // hide command removes the first one found by name.
        Object prefab = Resources.Load("Prefabs/UI/UIConfirmClearCachePopUp", typeof(GameObject)) as GameObject;
        if (!prefab)
        {
            Log.Error("Resources.Load  prefab == NULL");
        }
        else
        {
            GameObject go = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
			go.transform.position = Vector3.one;
			go.name = "UIConfirmClearCachePopUp";

			// When getCamera returns null, the popup keeps the render mode set in its prefab.
			GameObject cameraMain = getCamera();
			if (cameraMain != null)
			{
				Camera cameraComp = cameraMain.GetComponent<Camera>();
                Canvas mainCanvasComp = go.GetComponent<Canvas>();
				if (mainCanvasComp != null && cameraComp != null)
				{
					mainCanvasComp.renderMode = RenderMode.ScreenSpaceCamera;
					mainCanvasComp.worldCamera = cameraComp;
				}
			}

			if (mediationBinder != null)
			{
				BaseView view = go.GetComponent<BaseView>();
				if (view)
				{
					mediationBinder.Trigger(MediationEvent.AWAKE, view);
				}
				else
				{
					Log.Error("UIConfirmClearCachePopUp == NULL");
				}
			}
		}
	}
}
