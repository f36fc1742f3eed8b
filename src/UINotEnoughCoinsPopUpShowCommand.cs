/*
 * Creates a new not-enough-coins popup on each call, passes it the coin count from the event data,
 * binds its canvas to the main camera and awakens its view.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;

public class UINotEnoughCoinsPopUpShowCommand : BaseCommand
{
    public UINotEnoughCoinsPopUpShowCommand() {}
    public override void Execute()
    {
        // Unboxed before anything is loaded, so data that is not a boxed int throws and no popup
        // is created.
        int coins = (int) eventData.data;
        Object prefab = Resources.Load("Prefabs/UI/UIZalvolioCoinsNotEnoughPopUp", typeof(GameObject)) as GameObject;
        if (!prefab)
        {
            Log.Error("Resources.Load  prefab == NULL");
        }
        else
        {
            GameObject go = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
			go.transform.position = Vector3.one;
			go.name = "UIZalvolioCoinsNotEnoughPopUp";
            // Set on the view before the AWAKE trigger below, so the value is already in place
            // when mediation runs.
            go.GetComponent<UINotEnoughCoinsPopUpView>().coins = coins;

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
					Log.Error("UIZalvolioCoinsNotEnoughPopUp == NULL");
				}
			}
		}
	}
}
