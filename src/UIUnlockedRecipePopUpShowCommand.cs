/*
 * Shows the unlocked-recipe pop-up for the Recipe carried in the event data and keeps the command
 * alive until the pop-up exits. Retain in Execute pairs with Release in Hide, which destroys the
 * pop-up held in GO.
 */
using UnityEngine;
using UnityEngine.Events;

public class UIUnlockedRecipePopUpShowCommand : BaseCommand
{
	GameObject GO;

	public override void Execute ()
	{
		Object prefab = Resources.Load ("Prefabs/UI/UIUnlockedRecipePopUp", typeof(GameObject));
		if (!prefab) {
			Log.Error ("Resources.Load  prefab == NULL");
			return;
		}
		GO = (GameObject)Object.Instantiate (prefab, Vector3.zero, Quaternion.identity);
		GO.transform.position = Vector3.one;
		GO.name = "UIUnlockedRecipePopUp";
		GameObject camera = getCamera ();
		if (camera != null) {
			Camera cameraUI = camera.GetComponent<Camera> ();
			Canvas canvasUI = GO.GetComponent<Canvas> ();
			if (canvasUI != null && cameraUI != null) {
				canvasUI.renderMode = RenderMode.ScreenSpaceCamera;
				canvasUI.worldCamera = cameraUI;
			}
		}
		if (mediationBinder != null) {
			UIUnlockedRecipePopUpView view = GO.GetComponent<UIUnlockedRecipePopUpView> ();
			// This is an `as` cast, so data of any other type reaches ApplyData as null.
			Recipe recipe = eventData.data as Recipe;
			if (view) {
				mediationBinder.Trigger (strange.extensions.mediation.api.MediationEvent.AWAKE, view);
				view.ApplyData (recipe);
				// Retained before Hide is registered, so the Release in Hide balances it.
				Retain ();
				view.OnExit (Hide);		
				return;
			}
			Log.Error ("UIUnlockedRecipePopUpView == NULL");
		}

	}

	void Hide ()
	{
		Object.Destroy (GO);
		GO = null;
		Resources.UnloadUnusedAssets ();
		Release ();
	}
}
