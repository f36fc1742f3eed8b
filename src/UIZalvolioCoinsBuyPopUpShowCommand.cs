/*
 * Shows a purchase confirmation pop-up for the BuyTransactionModel in eventData.data and keeps the
 * command running until the user answers. The view receives the price and two callbacks. Confirm
 * releases the retained command; Discard marks it failed before releasing it.
 */
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.Events;

public class UIZalvolioCoinsBuyPopUpShowCommand : BaseCommand
{
    public override void Execute()
    {
        BuyTransactionModel data = eventData.data as BuyTransactionModel;
        Object prefab = Resources.Load("Prefabs/UI/UIZalvolioCoinsBuyPopUp", typeof(GameObject));

        if (!prefab)
        {
            Log.Error("Resources.Load  UIZalvolioCoinsBuyPopUp == NULL");
        }
        else
        {
            GameObject mainObject = Object.Instantiate(prefab) as GameObject;
            mainObject.name = "UIZalvolioCoinsBuyPopUp";
            // With no parent given, the pop-up is a root object placed last in the scene
            // hierarchy.
            mainObject.transform.SetAsLastSibling();

            UIZalvolioCoinsBuyPopUpView view = mainObject.GetComponent<UIZalvolioCoinsBuyPopUpView>();
            if (view)
            {
                // The command is retained only when a view exists; without one, Execute returns
                // and the command finishes straight away.
                Retain();
                mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                // Confirm and Discard are method group delegates bound to this command instance,
                // which is why it must stay retained until one of them runs.
                view.ApplyData(data.Price, Confirm, Discard);
            }
            else
            {
                Log.Error("View == NULL");
            }
        }
        Log.Write("UIZalvolioCoinsBuyPopUpShowCommand");
    }

    private void Confirm()
    {
        Release();
    }

    private void Discard()
    {
        // Fail runs before Release, so the failure is recorded while the command is still held.
        Fail();
        Release();
    }

   
}
