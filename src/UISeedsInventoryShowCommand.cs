/*
 * Builds the seeds inventory under the parent transform from the event data and puts it last among
 * its siblings. It then awakens the view, loads the injected model and dispatches it to fill the
 * view.
 */
using UnityEngine;
using strange.extensions.mediation.api;

public class UISeedsInventoryShowCommand : BaseCommand
{
    public UISeedsInventoryShowCommand() {}

    [Inject]
    public SeedsInventoryModel inventoryModel { get; private set; }

    public override void Execute()
    {
        Object prefab = Resources.Load("Prefabs/UI/UISeedsInventory", typeof(GameObject)) as GameObject;
        // A missing or non-Transform parent becomes null and is reported below, and nothing is
        // instantiated in that case.
        Transform parent = eventData.data as Transform;
        if (!prefab)
        {
            Log.Error("Resources.Load  UISeedsInventory == NULL");
        }
        else if (parent == null)
        {
            Debug.LogError("UISeedsInventoryShowCommand: parent == NULL");
        }
        else
        {
            GameObject go = Object.Instantiate(prefab, parent) as GameObject;
            go.name = "UISeedsInventory";
            go.transform.SetAsLastSibling();
            UISeedsInventoryView view = go.GetComponent<UISeedsInventoryView>();
            if (view)
            {
                mediationBinder.Trigger(MediationEvent.AWAKE, view);
                // Loaded after the view is awake and before the dispatch, so the update event
                // carries fresh data.
                inventoryModel.LoadData();
                dispatcher.Dispatch(EventGlobal.E_SeedsInventoryUpdateView, inventoryModel);
            }
            else
            {
                Log.Error("View == NULL");
            }
        }
        Log.Write("UIFarmingInventoryShowCommand");
    }
}
