/*
 * Pays the chest price in sun energy through a transaction that carries OpenChest and Failed as
 * callbacks. On opening, the seeds the chest yields are grouped for a bonus popup and then added
 * to the inventory.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChestOpenCommand : BaseCommand
{   
    public ChestOpenCommand()
	{
	}

    [Inject]
    public ChestModel chestModel { get; private set; }

    [Inject]
    public SeedsInventoryModel inventoryModel { get; private set; }

    public override void Execute()
	{
        BuyTransactionModel transactionModel = new BuyTransactionModel(chestModel.Price, OpenChest, Failed);

        dispatcher.Dispatch(EventGlobal.E_UseSunEnergy, transactionModel);

        // These view refreshes are dispatched right after the E_UseSunEnergy request, whatever its
        // outcome.
        dispatcher.Dispatch(EventGlobal.E_SeedsInventoryUpdateView, inventoryModel);
        dispatcher.Dispatch(EventGlobal.E_UpdateChestView, chestModel);        
    }

    void OpenChest()
    {
        List<SweetTreeSeed> seeds = chestModel.OpenChest();

        BonusModel bonus = new BonusModel();
        bonus.coins = 0;
        bonus.seeds = new List<InventorySlotModel<SweetTreeSeed>>();
        // Equal seeds (compared with ==) share one slot. For example, seeds [A, B, A] give the
        // slots A×2 and B×1.
        foreach (SweetTreeSeed item in seeds)
        {
            InventorySlotModel<SweetTreeSeed> findItem = bonus.seeds.Find(x => x.Item == item);
            if (findItem != null)
            {
                findItem.Count += 1;
            }
            else
            {
                bonus.seeds.Add(new InventorySlotModel<SweetTreeSeed>(item, 1));
            }
        }
        dispatcher.Dispatch(EventGlobal.E_UIBonusPopUpShow, bonus);


        dispatcher.Dispatch(EventGlobal.E_TreesAttentionHide);

        // The inventory receives the ungrouped list; the grouping only feeds the popup.
        inventoryModel.Add(seeds);

        eventTracking.LogEvent("Chest_Opened");
    }

    void Failed()
    {
        dispatcher.Dispatch(EventGlobal.E_UISunEnergyNotEnoughPopUpShow);
    }
}
