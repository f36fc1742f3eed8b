/*
 * Adds the payload's ingredients to the ingredients inventory after loading its saved data, then
 * refreshes the inventory view. A non-empty batch also shows the cook-attention marker.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;

public class IngredientsInventoryAddItemsCommand : BaseCommand
{
	[Inject]
	public IngredientsInventoryModel inventory {get; private set;}
	
	public override void Execute()
	{
		List<Ingredient> ingredients = eventData.data as List<Ingredient>;
		if(ingredients == null)
		{
			Debug.LogError("IngredientsInventoryAddItemsCommand data is null");	
			return;
		}

		// An empty list adds nothing, so no attention marker is shown.
		if(ingredients.Count > 0)
		{
            dispatcher.Dispatch(EventGlobal.E_CookAttentionShow);
            PlayerPrefs.SetInt("cookAttention", 0);
 		}

		// LoadData runs before Add, so the new items are added on top of the stored inventory.
		inventory.LoadData();
		inventory.Add(ingredients);
		dispatcher.Dispatch(EventGlobal.E_IngredientsInventoryUpdateView, inventory);
	}
}
