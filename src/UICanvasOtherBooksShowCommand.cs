/*
 * Shows the other-books canvas. If no object by its name exists, it loads the prefab, instantiates
 * and renames it, stores its Canvas statically and renders it through the getCamera camera.
 * Otherwise it re-enables the stored Canvas.
 */
using UnityEngine;

public class UICanvasOtherBooksShowCommand : BaseCommand
{

    /// <summary>
    /// Assigned only when the prefab is instantiated here.
    /// </summary>
    public static Canvas canvas = null;

    public override void Execute()
    {
		GameObject UICanvasOtherBooksGO = GameObject.Find(ConstText.UI.UICanvasOtherBooks);
		if(!UICanvasOtherBooksGO){
            Object prefab = Resources.Load("Prefabs/UI/UICanvasOtherBooks", typeof(GameObject));

			if(!prefab){
				Log.Error("Resources.Load  prefab == NULL");
			} else {
	            GameObject prefabUICanvasOtherBooks = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
				prefabUICanvasOtherBooks.transform.position = Vector3.one;
	            prefabUICanvasOtherBooks.name = ConstText.UI.UICanvasOtherBooks;
				canvas = prefabUICanvasOtherBooks.GetComponent<Canvas>();

				var cam=getCamera();
				if(cam!=null){
					var camcom=cam.GetComponent<Camera>();
					var canvascom=prefabUICanvasOtherBooks.GetComponent<Canvas>();
					if(canvascom!=null  && camcom!=null){
						// ScreenSpaceCamera draws this canvas through the assigned camera rather
						// than as an overlay like the pop-ups.
						canvascom.renderMode=RenderMode.ScreenSpaceCamera;
						canvascom.worldCamera=camcom;
					}
				}

	            if (mediationBinder != null)
	            {
	               var view = prefabUICanvasOtherBooks.GetComponent<BaseView>();
					if(!view){
						Log.Error("UICanvasOtherBooks == NULL");
					}
	            }
			}
		} else {
			if(canvas!=null){
				canvas.enabled=true;
			} else {
				Log.Error ("canvas UICanvasOtherBooks == NULL");
			}
		}
		Log.Write("UICanvasSettings End");
    }

}
