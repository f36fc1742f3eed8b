/*
 * Creates the story tutorial canvas, has the UI camera render it, then fires the AWAKE mediation
 * event for its UITutorialView. Each step logs an error rather than throwing when its object is
 * missing.
 */
using UnityEngine;

public class UIStoryTutorialShowCommand : BaseCommand
{

	public override void Execute ()
	{
		Object prefab = Resources.Load ("Prefabs/UI/UICanvasStoryTutorial", typeof(GameObject));
		if (!prefab) {
			Log.Error ("Resources.Load  prefab == NULL");
			return;
		}
		GameObject GO = (GameObject)Object.Instantiate (prefab, Vector3.zero, Quaternion.identity);
		GO.transform.position = Vector3.one;
		// Named exactly so UIStoryTutorialHideCommand can find it.
		GO.name = "UICanvasStoryTutorial";
		GameObject camera = getCamera ();
		if (camera != null) {
			Camera cameraUI = camera.GetComponent<Camera> ();
			Canvas canvasUI = GO.GetComponent<Canvas> ();
			// If either component is absent, the canvas keeps the render mode set on the prefab.
			if (canvasUI != null && cameraUI != null) {
				canvasUI.renderMode = RenderMode.ScreenSpaceCamera;
				canvasUI.worldCamera = cameraUI;
			}
		} else {
			Log.Error ("NOT Found CAMERA");
		}
		if (mediationBinder != null) {
			UITutorialView view = GO.GetComponent<UITutorialView> ();
			if (view) {
				mediationBinder.Trigger (strange.extensions.mediation.api.MediationEvent.AWAKE, view);
				return;
			}
			Log.Error ("UITutorialView == NULL");
		}
	}
}
