/*
 * Shows the app-under-construction pop-up. On first show it loads the prefab from Resources,
 * instantiates it, names it with the ConstText name, stores its Canvas statically and attaches the
 * getCamera camera. When an object with that name already exists, it only re-enables the stored
 * Canvas.
 */
using UnityEngine;

public class UICanvasAppIsUnderConstractionPopUpShowCommand : BaseCommand
{

    public static Canvas canvas = null;

    public override void Execute()
    {
		GameObject UICanvasAppIsUnderConstractionPopUpGO = GameObject.Find(ConstText.UI.UICanvasAppIsUnderConstractionPopUp);
		if(!UICanvasAppIsUnderConstractionPopUpGO){
            Object prefab = Resources.Load("Prefabs/UI/UICanvasAppIsUnderConstractionPopUp", typeof(GameObject));

			if(!prefab){
				Log.Error("Resources.Load  prefab == NULL");
			} else {
				GameObject prefabUICanvasAppIsUnderConstractionPopUp = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
	            prefabUICanvasAppIsUnderConstractionPopUp.transform.position = Vector3.one;
	            prefabUICanvasAppIsUnderConstractionPopUp.name = ConstText.UI.UICanvasAppIsUnderConstractionPopUp;
				canvas = prefabUICanvasAppIsUnderConstractionPopUp.GetComponent<Canvas>();

				var cam=getCamera();
				if(cam!=null){
					var camcom=cam.GetComponent<Camera>();
					var canvascom=prefabUICanvasAppIsUnderConstractionPopUp.GetComponent<Canvas>();
					if(canvascom!=null  && camcom!=null){
						// ScreenSpaceOverlay draws the canvas over the whole screen without a
						// camera, unlike the ScreenSpaceCamera mode the background canvas uses.
						canvascom.renderMode=RenderMode.ScreenSpaceOverlay;
						canvascom.worldCamera=camcom;
					}
				}

	            if (mediationBinder != null)
	            {
	               // The BaseView lookup only checks that the prefab carries a view and logs an
	               // error if it does not.
	               var view = prefabUICanvasAppIsUnderConstractionPopUp.GetComponent<BaseView>();
					if(!view){
						Log.Error("UICanvasAppIsUnderConstractionPopUp == NULL");
					}
	            }
			}
		} else {
			if(canvas!=null){
				canvas.enabled=true;
			} else {
				Log.Error ("canvas UICanvasAppIsUnderConstractionPopUp == NULL");
			}
		}
		Log.Write("UICanvasAppIsUnderConstractionPopUp End");
    }

}
