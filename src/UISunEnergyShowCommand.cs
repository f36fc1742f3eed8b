/*
 * Creates the sun energy widget as the last child of the Transform in eventData.data and triggers
 * mediation for its UISunEnergyView. It then dispatches E_UpdateSunEnergyView carrying the
 * injected SunEnergyModel. Nothing is created if the prefab does not load or the data is not a
 * Transform.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UISunEnergyShowCommand : BaseCommand
{
    [Inject]
    public SunEnergyModel sunEnergyModel { get; private set; }

    public override void Execute()
    {
        Object prefab = Resources.Load("Prefabs/UI/UISunEnergy", typeof(GameObject));
        Transform parent = eventData.data as Transform;
        if (!prefab)
        {
            Log.Error("Resources.Load  UISunEnergy == NULL");
        }
        else if (parent == null)
        {
            Debug.LogError("UISunEnergyShowCommand: parent == NULL");
        }
        else
        {
            // Parenting at creation puts the widget inside the caller's UI hierarchy.
            GameObject mainObject = Object.Instantiate(prefab, parent) as GameObject;
            mainObject.name = "UISunEnergy";
            mainObject.transform.SetAsLastSibling();

            UISunEnergyView view = mainObject.GetComponent<UISunEnergyView>();
            if (view)
            {
                mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                // This event is sent only when the view exists, and only after AWAKE; without a
                // view nothing is dispatched.
                dispatcher.Dispatch(EventGlobal.E_UpdateSunEnergyView, sunEnergyModel);
            }
            else
            {
                Log.Error("View == NULL");
            }
        }
        Log.Write("UISunEnergyShowCommand");
    }
}
