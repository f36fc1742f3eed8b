/*
 * Creates the change-screen overlay from its prefab and keeps the command retained until the view
 * reports that the show has completed.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;
using UnityEngine.EventSystems;

public class UIChangeScreenShowCommand : BaseCommand
{
    public UIChangeScreenShowCommand() {}
    public override void Execute()
    {
        Object prefab = Resources.Load("Prefabs/UI/UIChangeScreen", typeof(GameObject)) as GameObject;
        if (!prefab)
        {
            Log.Error("Resources.Load  Prefabs/UI/UIChangeScreen == NULL");
        }
        else
        {
            GameObject go = GameObject.Find("UIChangeScreen");
            // An existing overlay makes the command fail and return, so two change screens are
            // never stacked.
            if (go != null)
            {
                Log.Warning("UIChangeScreenShowCommand: UIChangeScreen already exist");
                Fail();
                return;
            }
            go = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
			go.transform.position = Vector3.one;
			go.name = "UIChangeScreen";
            go.transform.SetAsLastSibling();

			if (mediationBinder != null)
			{
				UIChangeScreenView view = go.GetComponent<UIChangeScreenView>();
				if (view)
				{
					mediationBinder.Trigger(MediationEvent.AWAKE, view);
                    // Retained only when the view was found; otherwise the command completes at
                    // once without waiting for the show.
                    Retain();
                    view.OnShowCompleted(Release);
				}
				else
				{
					Log.Error("UIChangeScreen == NULL");
				}
			}
		}
	}
}
