/*
 * Shows the congratulations pop-up. When none is in the scene, it loads the prefab, instantiates
 * and renames it, keeps its Canvas in the static field and attaches the getCamera camera in
 * overlay mode. When the object is found, it re-enables that stored Canvas, or logs an error if
 * the field is null.
 */
using UnityEngine;

public class UICanvasCongratsPopUpShowCommand : BaseCommand
{

    public static Canvas canvas = null;

    public override void Execute()
    {
		GameObject UICanvasCongratsPopUpGO = GameObject.Find(ConstText.UI.UICanvasCongratsPopUp);
		if(!UICanvasCongratsPopUpGO){
            Object prefab = Resources.Load("Prefabs/UI/UICanvasCongratsPopUp", typeof(GameObject));

			if(!prefab){
				Log.Error("Resources.Load  prefab == NULL");
			} else {
				GameObject prefabUICanvasCongratsPopUp = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
	            prefabUICanvasCongratsPopUp.transform.position = Vector3.one;
	            prefabUICanvasCongratsPopUp.name = ConstText.UI.UICanvasCongratsPopUp;
				canvas = prefabUICanvasCongratsPopUp.GetComponent<Canvas>();

				var cam=getCamera();
				if(cam!=null){
					var camcom=cam.GetComponent<Camera>();
					var canvascom=prefabUICanvasCongratsPopUp.GetComponent<Canvas>();
					if(canvascom!=null  && camcom!=null){
						canvascom.renderMode=RenderMode.ScreenSpaceOverlay;
						canvascom.worldCamera=camcom;
					}
				}

	            if (mediationBinder != null)
	            {
	               // The view lookup only checks that the prefab carries a BaseView and logs an
	               // error if it is missing.
	               var view = prefabUICanvasCongratsPopUp.GetComponent<BaseView>();
					if(!view){
						Log.Error("UICanvasCongratsPopUp == NULL");
					}
	            }
			}
		} else {
			if(canvas!=null){
				canvas.enabled=true;
			} else {
				Log.Error ("canvas UICanvasCongratsPopUp == NULL");
			}
		}
		Log.Write("UICanvasCongratsPopUp End");
    }

}
