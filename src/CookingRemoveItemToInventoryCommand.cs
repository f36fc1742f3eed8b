/*
 * Empties one cooking slot, chosen by the payload, then refreshes both the cooking view and the
 * ingredients inventory view.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class CookingRemoveItemToInventoryCommand : BaseCommand
{
	[Inject]
	public CookModel cookModel {get; private set;}

	[Inject]
	public IngredientsInventoryModel inventoryModel {get; private set;}
	
	public override void Execute()
	{
		if(eventData.data == null)
		{
			Debug.LogError("CookingRemoveItemToInventoryCommand: eventData.data == NULL");
			return;
		}

		// The payload must be a boxed CookingSlotId; a null payload is rejected above.
		CookingSlotId slotId = (CookingSlotId)eventData.data;
		cookModel.RemoveIngredient(slotId);
		dispatcher.Dispatch(EventGlobal.E_UpdateCookingView, cookModel);
		dispatcher.Dispatch(EventGlobal.E_IngredientsInventoryUpdateView, inventoryModel);
	}
}
