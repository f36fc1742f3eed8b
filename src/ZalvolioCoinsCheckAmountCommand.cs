using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Checks that the player has enough coins for a transaction without spending any. On a shortfall
/// it shows the not-enough-coins pop-up with the missing amount, then fails both the transaction
/// and the command.
/// </summary>
public class ZalvolioCoinsCheckAmountCommand : BaseCommand
{
    [Inject]
    public ZalvolioCoinsModel zalvolioCoinsModel { get; private set; }
    
    public override void Execute()
    {
        BuyTransactionModel transactionModel = eventData.data as BuyTransactionModel;
		if (zalvolioCoinsModel.Coins < transactionModel.Price)
        {
            // The pop-up receives the shortfall: for example, 30 coins against a price of 50 gives
            // 20.
            dispatcher.Dispatch(EventGlobal.E_UINotEnoughCoinsPopUpShow, transactionModel.Price - zalvolioCoinsModel.Coins);
            transactionModel.Fail();
            Fail();
        }
    }
}
