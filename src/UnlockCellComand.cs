using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Buys the unlock of a locked tree cell with coins at the field's current unlocking price. On a
/// successful purchase it plays a sound, unlocks the cell and refreshes the field view. The command
/// fails for cells that are not locked.
/// </summary>
public class UnlockCellComand : BaseCommand
{
    [Inject]
    public SweetTreeField field { get; private set; }

    /// <summary>
    /// Kept in a field so the success callback unlocks the cell chosen in Execute.
    /// </summary>
    int cellId;
    public override void Execute()
    {
        cellId = (int)eventData.data;

        if(field.GetCellStatus(cellId) != SweetTreeCellStatus.Locked)
        {
            Fail();
            return;
        }

        // No failure callback is given, so a failed purchase leaves the cell locked without
        // further action.
        BuyTransactionModel transactionModel = 
           new BuyTransactionModel( field.UnlockingPrice,
           ()=>{
               SFXManager.PlaySFX("tree_on", null);
               field.UnlockCell(cellId);
               dispatcher.Dispatch(EventGlobal.E_GrowingTreesUpdateView, field);
            },null);
        
        dispatcher.Dispatch(EventGlobal.E_ZalvolioCoinsBuy, transactionModel);
    }

    public void UnlockCell()
    {
        
    }
}
