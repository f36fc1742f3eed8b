/*
 * Shows the Android exit pop-up. If no object by its name is in the scene, it loads the prefab,
 * instantiates and renames it, and binds it in overlay mode to the camera from getCamera. If the
 * object already exists, it re-enables the Canvas kept in the static field.
 */
using UnityEngine;

public class UICanvasAndroidExitPopUpShowCommand : BaseCommand
{

    /// <summary>
    /// Set when this command instantiates the prefab and read when the pop-up already exists.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
		GameObject UICanvasAndroidExitPopUpGO = GameObject.Find(ConstText.UI.UICanvasAndroidExitPopUp);
		if(!UICanvasAndroidExitPopUpGO){
            Object prefab = Resources.Load("Prefabs/UI/UICanvasAndroidExitPopUp", typeof(GameObject));

			if(!prefab){
				Log.Error("Resources.Load  prefab == NULL");
			} else {
				GameObject prefabUICanvasAndroidExitPopUp = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
	            prefabUICanvasAndroidExitPopUp.transform.position = Vector3.one;
	            // The name lets the find at the top and the hide command locate this instance.
	            prefabUICanvasAndroidExitPopUp.name = ConstText.UI.UICanvasAndroidExitPopUp;
				canvas = prefabUICanvasAndroidExitPopUp.GetComponent<Canvas>();

				var cam=getCamera();
				if(cam!=null){
					var camcom=cam.GetComponent<Camera>();
					var canvascom=prefabUICanvasAndroidExitPopUp.GetComponent<Canvas>();
					if(canvascom!=null  && camcom!=null){
						canvascom.renderMode=RenderMode.ScreenSpaceOverlay;
						canvascom.worldCamera=camcom;
					}
				}

	            if (mediationBinder != null)
	            {
	               var view = prefabUICanvasAndroidExitPopUp.GetComponent<BaseView>();
					if(!view){
						Log.Error("UICanvasAndroidExitPopUp == NULL");
					}
	            }
			}
		} else {
			if(canvas!=null){
				canvas.enabled=true;
			} else {
				Log.Error ("canvas UICanvasTestWindow == NULL");
			}
		}
		Log.Write("UICanvasTestWindow End");
    }

}
