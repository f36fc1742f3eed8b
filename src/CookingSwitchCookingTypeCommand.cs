/*
 * Switches the cooking mode to the payload's CookType. If that type is locked, the command first
 * buys it with coins and keeps itself alive until the purchase answers. After any switch, the
 * result sweet is previewed only when both slots are filled.
 */
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.Events;

public class CookingSwitchCookingTypeCommand : BaseCommand
{
	[Inject]
	public CookModel cookModel {get; private set;}

	public override void Execute()
	{
		if(eventData.data == null)
		{
			Debug.LogError("CookingSwitchCookingTypeCommand: eventData == NULL");
			return;
		}

		CookType type = (CookType)eventData.data;
		// Only baking and glazing can be locked; any other type goes straight to the else branch.
		if( (type == CookType.Baking && !cookModel.BakeUnlocked) ||
			(type == CookType.Glazing && !cookModel.GlazeUnlocked))
		{
			// Retain keeps the command alive until one of the transaction callbacks calls Release.
			Retain();

			int price = type == CookType.Baking ? 
				CookModel.BAKE_PRICE : 
				CookModel.GLAZE_PRICE;

			// On success the type is unlocked and selected; on failure the command is only
			// released.
			BuyTransactionModel transactionModel = new BuyTransactionModel(price,
				()=>{
					Release();
					cookModel.UnlockCookType(type);
					cookModel.SetCookType(type);
					if(cookModel.FirstIngredient != null &&
						cookModel.SecondIngredient != null)
					{
						cookModel.ShowResultSweet();
					}
					dispatcher.Dispatch(EventGlobal.E_UpdateCookingView, cookModel);
				},
				()=>{
					Release();
				});

			// The coins buy command deducts the price and invokes Success or Fail on this
			// transaction.
			dispatcher.Dispatch(EventGlobal.E_ZalvolioCoinsBuy, transactionModel);
		}
		else
		{
			cookModel.SetCookType(type);
			if(cookModel.FirstIngredient != null &&
				cookModel.SecondIngredient != null)
			{
				cookModel.ShowResultSweet();
			}
			dispatcher.Dispatch(EventGlobal.E_UpdateCookingView, cookModel);
		}
	}
}
