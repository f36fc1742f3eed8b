using strange.extensions.command.impl;

/// <summary>
/// Deducts a transaction's price from the coins model. On a shortfall it calls the transaction's
/// Fail and fails the command. On success it calls Success, then refreshes the coins view.
/// </summary>
public class ZalvolioCoinsBuyCommand : BaseCommand
{
	[Inject]
	public ZalvolioCoinsModel zalvolioCoinsModel {get; private set;}
	
	public override void Execute()
	{
		BuyTransactionModel transactionModel = eventData.data as BuyTransactionModel;
		if (zalvolioCoinsModel.AddCoins(-transactionModel.Price) == false)
		{
            UnityEngine.Debug.Log("ZalvolioCoinsAddCommand: Not enought coins!!");
            transactionModel.Fail();
			// Fail() also marks the command failed, which stops any command sequence it is part
			// of.
			Fail();
			return;
        }
		transactionModel.Success();

        dispatcher.Dispatch(EventGlobal.E_UpdateZalvolioCoinsView, zalvolioCoinsModel);
        Log.Write("buy success");
    }
}
