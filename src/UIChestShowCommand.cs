/*
 * Instantiates the chest UI under the parent transform given as event data and puts it last among
 * its siblings, so it draws on top. It then awakens the view and sends out the injected chest
 * model.
 */
using UnityEngine;
using strange.extensions.mediation.api;

public class UIChestShowCommand : BaseCommand
{
    public UIChestShowCommand() {}

    [Inject]
    public ChestModel chestModel { get; private set; }

    public override void Execute()
    {
        Object prefab = Resources.Load("Prefabs/UI/UIChest", typeof(GameObject)) as GameObject;
        Transform parent = eventData.data as Transform;
        // The prefab is checked before the parent; if either is missing, an error is logged and
        // nothing is created.
        if (!prefab)
        {
            Log.Error("Resources.Load  UIChest == NULL");
        }
        else if (parent == null)
        {
            Debug.LogError("UIChestShowCommand: parent == NULL");
        }
        else
        {
            GameObject go = Object.Instantiate(prefab, parent) as GameObject;
            go.name = "UIChest";
            go.transform.SetAsLastSibling();
            UIChestView view = go.GetComponent<UIChestView>();
            if (view)
            {
                mediationBinder.Trigger(MediationEvent.AWAKE, view);
                // Dispatched after the AWAKE trigger, so whatever mediation wires up for the view
                // exists before the model is sent.
                dispatcher.Dispatch(EventGlobal.E_UpdateChestModel, chestModel);
            }
            else
            {
                Log.Error("View == NULL");
            }
        }
        Log.Write("UIChestShowCommand");
    }


}
