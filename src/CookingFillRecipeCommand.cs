/*
 * Fills both cooking slots from the inventory for an unlocked recipe, switches to the recipe's
 * cook type and previews the result. It then asks the recipe book to start hiding. The command
 * fails while a previous result sweet is still pending.
 */
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

public class CookingFillRecipeCommand : BaseCommand
{
	[Inject]
	public CookModel cookModel {get; private set;}

	[Inject]
	public RecipeBookModel recipeBookModel {get; private set;}

	[Inject]
	public IngredientsInventoryModel inventoryModel {get; private set;}

	public override void Execute()
	{
		if(cookModel.ResultSweet != null)
		{
			Fail();
			return;
		}

		Recipe recipe = eventData.data as Recipe;
		if(recipe.Unlocked)
		{
			if(inventoryModel.Exist(recipe.FirstIngredient) && 
				inventoryModel.Exist(recipe.SecondIngredient))
			{
				// Both slots are emptied back to the inventory before the recipe's ingredients are
				// put in.
				dispatcher.Dispatch(EventGlobal.E_RemoveIngredientToInventory,CookingSlotId.First);
				dispatcher.Dispatch(EventGlobal.E_RemoveIngredientToInventory,CookingSlotId.Second);
				dispatcher.Dispatch(EventGlobal.E_SwitchCookingType, recipe.CookType);

				// FindSameType picks the inventory item matching each recipe ingredient's type.
				cookModel.PutIngredient(inventoryModel.FindSameType(recipe.FirstIngredient));
				cookModel.PutIngredient(inventoryModel.FindSameType(recipe.SecondIngredient));
				cookModel.ShowResultSweet();

				dispatcher.Dispatch(EventGlobal.E_UIRecipeBookStartHiding);
			}
			// The view is refreshed for any unlocked recipe, even when an ingredient was missing.
			dispatcher.Dispatch(EventGlobal.E_UpdateCookingView, cookModel);
		}
	}
}
