using UnityEngine;

/// <summary>
/// Shows the connection-lost pop-up. If no object by its ConstText name exists, it loads the
/// prefab, instantiates it at (1,1,1), renames it and binds it to the getCamera camera in overlay
/// mode. If the object exists, it re-enables the Canvas kept in the static field.
/// </summary>
public class UICanvasConnectionLostPopUpShowCommand : BaseCommand
{

    /// <summary>
    /// Filled only on the instantiating path, so it is null until this command first creates the
    /// pop-up.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
		GameObject UICanvasConnectionLostPopUpGO = GameObject.Find(ConstText.UI.UICanvasConnectionLostPopUp);
		if(!UICanvasConnectionLostPopUpGO){
            Object prefab = Resources.Load("Prefabs/UI/UICanvasConnectionLostPopUp", typeof(GameObject));

			if(!prefab){
				Log.Error("Resources.Load  prefab == NULL");
			} else {
				GameObject prefabUICanvasConnectionLostPopUp = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
	            prefabUICanvasConnectionLostPopUp.transform.position = Vector3.one;
	            // Renamed so the find at the top and the hide command can locate this instance.
	            prefabUICanvasConnectionLostPopUp.name = ConstText.UI.UICanvasConnectionLostPopUp;
				canvas = prefabUICanvasConnectionLostPopUp.GetComponent<Canvas>();

				var cam=getCamera();
				if(cam!=null){
					var camcom=cam.GetComponent<Camera>();
					var canvascom=prefabUICanvasConnectionLostPopUp.GetComponent<Canvas>();
					if(canvascom!=null  && camcom!=null){
						canvascom.renderMode=RenderMode.ScreenSpaceOverlay;
						canvascom.worldCamera=camcom;
					}
				}

	            if (mediationBinder != null)
	            {
	               var view = prefabUICanvasConnectionLostPopUp.GetComponent<BaseView>();
					if(!view){
						Log.Error("UICanvasConnectionLostPopUp == NULL");
					}
	            }
			}
		} else {
			if(canvas!=null){
				canvas.enabled=true;
			} else {
				Log.Error ("canvas UICanvasConnectionLostPopUp == NULL");
			}
		}
		Log.Write("UICanvasConnectionLostPopUp End");
    }

}
