/*
 * Shows the background canvas. If no object by its name exists, it loads the prefab, instantiates
 * it at the origin, renames it and renders it through the getCamera camera. If the object exists,
 * it fetches the Canvas from that object, stores it in the static field and enables it.
 */
using UnityEngine;

public class UICanvasBackgroundShowCommand : BaseCommand
{

    public static Canvas canvas = null;

    public override void Execute()
    {
		GameObject UICanvasBackgroundGO = GameObject.Find(ConstText.UI.UICanvasBackground);
		if(!UICanvasBackgroundGO){
            Object prefab = Resources.Load("Prefabs/UI/UICanvasBackground", typeof(GameObject));

			if(!prefab){
				Log.Error("Resources.Load  prefab == NULL");
			} else {
	            // Frees assets nothing references before the new background is created.
	            Resources.UnloadUnusedAssets();
	            GameObject prefabUICanvasBackground = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
	            prefabUICanvasBackground.transform.position = Vector3.zero;
	            prefabUICanvasBackground.name = ConstText.UI.UICanvasBackground;
				canvas = prefabUICanvasBackground.GetComponent<Canvas>();
				var cam=getCamera();
				if(cam!=null){
					var camcom=cam.GetComponent<Camera>();
					var canvascom=prefabUICanvasBackground.GetComponent<Canvas>();
					if(canvascom!=null  && camcom!=null){
						// ScreenSpaceCamera renders through the camera assigned next, so overlay
						// pop-ups draw above this canvas.
						canvascom.renderMode=RenderMode.ScreenSpaceCamera;
						canvascom.worldCamera=camcom;
					}
				}

	            if (mediationBinder != null)
	            {
	               var view = prefabUICanvasBackground.GetComponent<BaseView>();
					if(!view){
						Log.Error("UICanvasBackground == NULL");
					}
	            }
			}
		} else {
			// The Canvas is read from the found object each time, so the static field follows
			// whichever background instance is in the scene.
			canvas = UICanvasBackgroundGO.GetComponent<Canvas>();
			if(canvas!=null){
				canvas.enabled = true;
			} else {
				Log.Error ("canvas UICanvasBackground == NULL");
			}
		}

		Log.Write("UICanvasBackground End");
    }

}
