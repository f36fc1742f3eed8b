/*
 * Instantiates the ingredients inventory under the parent transform passed as event data and
 * awakens its view. It then reloads the injected model and dispatches it so the view is filled.
 */
using UnityEngine;
using strange.extensions.mediation.api;

public class UIIngredientsInventoryShowCommand : BaseCommand
{
    public UIIngredientsInventoryShowCommand() {}

    [Inject]
    public IngredientsInventoryModel inventoryModel { get; private set; }

    public override void Execute()
    {
        Object prefab = Resources.Load("Prefabs/UI/UIIngredientsInventory", typeof(GameObject)) as GameObject;
        // "as" yields null for any data that is not a Transform, and the parent check below
        // reports that case.
        Transform parent = eventData.data as Transform;
        if (!prefab)
        {
            Log.Error("Resources.Load  UIIngredientsInventory == NULL");
        }
        else if (parent == null)
        {
            Debug.LogError("UIIngredientsInventoryShowCommand: parent == NULL");
        }
        else
        {
            GameObject go = Object.Instantiate(prefab, parent) as GameObject;
            go.name = "UIIngredientsInventory";
            go.transform.SetAsLastSibling();
            UIIngredientsInventoryView view = go.GetComponent<UIIngredientsInventoryView>();
            if (view)
            {
                mediationBinder.Trigger(MediationEvent.AWAKE, view);
                // Loaded only after the view exists and is awakened, and before the dispatch, so
                // the update event carries current data.
                inventoryModel.LoadData();
                dispatcher.Dispatch(EventGlobal.E_IngredientsInventoryUpdateView, inventoryModel);
            }
            else
            {
                Log.Error("View == NULL");
            }
        }
        Log.Write("UIIngredientsInventoryShowCommand");
    }


}
