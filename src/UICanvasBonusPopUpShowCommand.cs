/*
 * Shows the bonus pop-up for the BonusModel carried in eventData.data. On first show it
 * instantiates the prefab, names it, stores its Canvas and hands the model to its
 * UICanvasBonusPopUpView. If the pop-up already exists, it enables the stored Canvas and passes
 * the model to the view again.
 */
using UnityEngine;

public class UICanvasBonusPopUpShowCommand : BaseCommand
{

    public static Canvas canvas = null;

    public override void Execute()
    {
		// Direct cast: data of another type throws InvalidCastException before anything is shown.
		BonusModel bonus = (BonusModel)eventData.data;
		GameObject UICanvasBonusPopUpGO = GameObject.Find(ConstText.UI.UICanvasBonusPopUp);
		if(!UICanvasBonusPopUpGO){
            Object prefab = Resources.Load("Prefabs/UI/UICanvasBonusPopUp", typeof(GameObject));

			if(!prefab){
				Log.Error("Resources.Load  prefab == NULL");
			} else {
				GameObject prefabCanvasBonusPopUp = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
				prefabCanvasBonusPopUp.transform.position = Vector3.one;
	            prefabCanvasBonusPopUp.name = ConstText.UI.UICanvasBonusPopUp;
				canvas = prefabCanvasBonusPopUp.GetComponent<Canvas>();
				prefabCanvasBonusPopUp.GetComponent<UICanvasBonusPopUpView>().bonusModel = bonus;

				var cam=getCamera();
				if(cam!=null){
					var camcom=cam.GetComponent<Camera>();
					var canvascom=prefabCanvasBonusPopUp.GetComponent<Canvas>();
					if(canvascom!=null  && camcom!=null){
						canvascom.renderMode=RenderMode.ScreenSpaceOverlay;
						canvascom.worldCamera=camcom;
					}
				}

	            if (mediationBinder != null)
	            {
	               var view = prefabCanvasBonusPopUp.GetComponent<BaseView>();
					if(!view){
						Log.Error("UICanvasBonusPopUp == NULL");
					}
	            }
			}
		} else {
			if(canvas!=null){
				canvas.enabled=true;
				// Reassigned here so a pop-up reused from an earlier show displays the current
				// bonus.
				canvas.GetComponent<UICanvasBonusPopUpView>().bonusModel = bonus;
			} else {
				Log.Error ("canvas UICanvasBonusPopUp == NULL");
			}
		}
		Log.Write("UICanvasBonusPopUp End");
    }

}
