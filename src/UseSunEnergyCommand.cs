using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Pays a transaction's price from sun energy. It calls the transaction's Success or Fail depending
/// on whether the model accepts the deduction, then refreshes the energy view.
/// </summary>
public class UseSunEnergyCommand : BaseCommand
{
	[Inject]
	public SunEnergyModel sunEnergyModel {get; private set;}

	public override void Execute()
	{
		BuyTransactionModel transactionModel = eventData.data as BuyTransactionModel;
		// The price is passed as a negative amount; Add's result decides which callback runs.
		if(sunEnergyModel.Add(-transactionModel.Price))
		{
			transactionModel.Success();
		}
		else
		{
			transactionModel.Fail();
		}
		dispatcher.Dispatch(EventGlobal.E_UpdateSunEnergyView, sunEnergyModel);
	}
}
