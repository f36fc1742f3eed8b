/*
 * Creates the Zalvolio coins widget as the last child of the Transform in eventData.data and
 * triggers mediation for its UIZalvolioCoinsView. It then dispatches E_UpdateZalvolioCoinsView
 * with the injected ZalvolioCoinsModel. If the prefab does not load or the data is not a
 * Transform, nothing is created and the cause is logged.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIZalvolioCoinsShowCommand : BaseCommand
{
    [Inject]
    public ZalvolioCoinsModel zalvolioCoinsModel { get; private set; }

    public override void Execute()
    {
        Object prefab = Resources.Load("Prefabs/UI/UIZalvolioCoins", typeof(GameObject));
        // The as-cast turns missing or non-Transform data into null, which sends the command to
        // the parent error branch.
        Transform parent = eventData.data as Transform;
        if (!prefab)
        {
            Log.Error("Resources.Load  UIZalvolioCoins == NULL");
        }
        else if (parent == null)
        {
            Debug.LogError("UIZalvolioCoinsShowCommand: parent == NULL");
        }
        else
        {
            GameObject mainObject = Object.Instantiate(prefab, parent) as GameObject;
            mainObject.name = "UIZalvolioCoins";
            // As the last sibling, the widget draws above the earlier children of the same UI
            // parent.
            mainObject.transform.SetAsLastSibling();

            UIZalvolioCoinsView view = mainObject.GetComponent<UIZalvolioCoinsView>();
            if (view)
            {
                mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                // Sent only after a view was found and mediated; with no view, the model is not
                // dispatched.
                dispatcher.Dispatch(EventGlobal.E_UpdateZalvolioCoinsView, zalvolioCoinsModel);
            }
            else
            {
                Log.Error("View == NULL");
            }
        }
        Log.Write("UIZalvolioCoinsShowCommand");
    }


}
