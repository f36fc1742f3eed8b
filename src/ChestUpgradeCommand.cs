/*
 * Reads the chest's upgrade price and dispatches a coin purchase through E_ZalvolioCoinsBuy, whose
 * callback upgrades the chest. The price is read once here, before the purchase is handled.
 */
using UnityEngine;
using UnityEngine.Events;

public class ChestUpgradeCommand : BaseCommand
{
    public ChestUpgradeCommand()
    {
	}

    [Inject]
    public ChestModel model { get; private set; }

    public override void Execute()
    {
        int price = model.UpgradePrice;

        BuyTransactionModel transactionModel = new BuyTransactionModel(price, () =>
        {
            model.UpgradeChest();
        });
        dispatcher.Dispatch(EventGlobal.E_ZalvolioCoinsBuy, transactionModel);
    }
}
