/*
 * Loads the HUD tutorial canvas prefab, creates an instance under a fixed name and, when a
 * mediation binder exists, fires the AWAKE mediation event for its UITutorialView.
 */
using UnityEngine;

public class UIHUDTutorialShowCommand : BaseCommand
{
	public override void Execute ()
	{
		Object prefab = Resources.Load ("Prefabs/UI/UICanvasHUDTutorial", typeof(GameObject));
		if (!prefab) {
			Log.Error ("Resources.Load  prefab == NULL");
			return;
		}
		GameObject GO = (GameObject)Object.Instantiate (prefab, Vector3.zero, Quaternion.identity);
		GO.transform.position = Vector3.one;
		// The exact name lets other code find this instance with GameObject.Find.
		GO.name = "UICanvasHUDTutorial";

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
