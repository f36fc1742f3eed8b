using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Puts the ingredient from the chosen inventory slot into the cooking model. When the second slot
/// becomes filled, it requests a result preview. Nothing changes while a result sweet is pending or
/// when the model refuses the ingredient.
/// </summary>
public class IngredientsInventorySelectItemCommand : BaseCommand
{
	[Inject]
	public CookModel cookModel {get; private set;}

	[Inject]
	public IngredientsInventoryModel inventoryModel {get; private set;}
	
	public override void Execute()
	{
		// The payload is a boxed int slot index into the inventory.
		int slotIndex = (int)eventData.data;
		Ingredient ing = inventoryModel.Get(slotIndex).Item;
		
		if(ing != null)
		{
			if(cookModel.ResultSweet != null)
			{ 
				return;
			}
			bool success = cookModel.PutIngredient(ing);

			if(!success)
			{ 
				return;
			}

			// Once a second ingredient is in place, both slots are full and a result can be shown.
			if (cookModel.SecondIngredient != null)
				dispatcher.Dispatch(EventGlobal.E_CookingShowResultSweet);
			
			dispatcher.Dispatch(EventGlobal.E_UpdateCookingView, cookModel);
			dispatcher.Dispatch(EventGlobal.E_IngredientsInventoryUpdateView, inventoryModel);
		}
		else
		{
			Debug.LogError("InventoryItemSelectCommand: eventData.data == NULL slotIndex: " + slotIndex + " inventoryModel " + inventoryModel.position);
		}
	}
}
