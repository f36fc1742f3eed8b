using UnityEngine;

/// <summary>
/// Shows the cartoon-already-open pop-up for the integer vumark in eventData.data. If no object by
/// its name exists, it instantiates the prefab, renames it, gives the vumark to its
/// UICanvasCartoonAlreadyOpenPopUpView, stores the Canvas and sets overlay mode. Otherwise it
/// re-enables the stored Canvas.
/// </summary>
public class UICanvasCartoonAlreadyOpenPopUpShowCommand : BaseCommand
{

    public static Canvas canvas = null;

    public override void Execute()
    {
        int vumark = -1;
		// Unboxing cast: null data throws NullReferenceException, and a box holding another type
		// throws InvalidCastException.
		vumark = (int)eventData.data;
		GameObject UICanvasCartoonAlreadyOpenPopUpGO = GameObject.Find(ConstText.UI.UICanvasCartoonAlreadyOpenPopUp);
		if(!UICanvasCartoonAlreadyOpenPopUpGO){
            Object prefab = Resources.Load("Prefabs/UI/UICanvasCartoonAlreadyOpenPopUp", typeof(GameObject));

			if(!prefab){
				Log.Error("Resources.Load  prefab == NULL");
			} else {
				GameObject prefabUICanvasCartoonAlreadyOpenPopUp = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
				prefabUICanvasCartoonAlreadyOpenPopUp.transform.position = Vector3.one;
	            prefabUICanvasCartoonAlreadyOpenPopUp.name = ConstText.UI.UICanvasCartoonAlreadyOpenPopUp;
				prefabUICanvasCartoonAlreadyOpenPopUp.GetComponent<UICanvasCartoonAlreadyOpenPopUpView>().vumark = vumark;
				canvas = prefabUICanvasCartoonAlreadyOpenPopUp.GetComponent<Canvas>();

				var cam=getCamera();
				if(cam!=null){
					var camcom=cam.GetComponent<Camera>();
					var canvascom=prefabUICanvasCartoonAlreadyOpenPopUp.GetComponent<Canvas>();
					if(canvascom!=null  && camcom!=null){
						canvascom.renderMode=RenderMode.ScreenSpaceOverlay;
						canvascom.worldCamera=camcom;
					}
				}

	            if (mediationBinder != null)
	            {
	               var view = prefabUICanvasCartoonAlreadyOpenPopUp.GetComponent<BaseView>();
					if(!view){
						Log.Error("UICanvasCartoonAlreadyOpenPopUp == NULL");
					}
	            }
			}
		} else {
			// This branch does not pass the vumark to the view, so a reused pop-up keeps the value
			// set when it was created.
			if(canvas!=null){
				canvas.enabled=true;
			} else {
				Log.Error ("canvas UICanvasCartoonAlreadyOpenPopUp == NULL");
			}
		}
		Log.Write("UICanvasCartoonAlreadyOpenPopUpShowCommand End");
    }

}
