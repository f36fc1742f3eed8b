/*
 * Cooks the two ingredients in the cooking slots and removes them from the inventory when a sweet
 * results. It shows the cooking tutorial once and announces a newly unlocked recipe after the
 * views are refreshed.
 */
using Firebase.Analytics;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using UnityEngine.Events;

public class CookingCookCommand : BaseCommand
{
	[Inject]
	public CookModel cookModel { get; private set; }

	[Inject]
	public IngredientsInventoryModel inventoryModel { get; private set; }
	
	public override void Execute()
	{
		// The recipe and both ingredients are read before Cook() runs, so the values used below
		// belong to this cooking attempt.
		Recipe recipe = cookModel.MatchRecipe();
		Ingredient ing1 = cookModel.FirstIngredient;
		Ingredient ing2 = cookModel.SecondIngredient;

		// True only when a recipe matched and it is still locked; a null recipe gives false.
		bool recipeIsUnlocked = recipe != null ? !recipe.Unlocked : false;
		cookModel.Cook();

		if(cookModel.ResultSweet == null)
		{
			Debug.Log("CookingCookCommand: ResultSweet == null");
		}
		else
		{
			// The tutorial appears once per install. When a recipe is newly unlocked, the tutorial
			// waits for the recipe-book hide event instead of showing at once.
			if(!PlayerPrefs.HasKey("UICanvasCookingTutorial2"))
			{
				if(recipeIsUnlocked)
				{
					dispatcher.AddListener(EventGlobal.E_UIRecipeBookHide, CookTutorial);
				}
				else
				{
					CookTutorial(null);
				}
			}

			eventTracking.LogEvent("Cooking");
			// Inventory items are consumed only when a sweet was produced.
			inventoryModel.Remove(ing1);
			inventoryModel.Remove(ing2);
		}

		dispatcher.Dispatch(EventGlobal.E_UpdateCookingView, cookModel);
		dispatcher.Dispatch(EventGlobal.E_IngredientsInventoryUpdateView, inventoryModel);

		if(recipeIsUnlocked)
		{
			dispatcher.Dispatch(EventGlobal.E_RecipeUnlocked, recipe);
		}
	}

	/// <summary>
	/// Marks the tutorial as seen and unsubscribes itself, so it runs at most once even when it was
	/// registered as a listener.
	/// </summary>
	public void CookTutorial(IEvent eventData)
	{
		dispatcher.Dispatch(EventGlobal.E_CookingFeedTutorialShow);
		PlayerPrefs.SetInt("UICanvasCookingTutorial2", 0);

		if(dispatcher.HasListener(EventGlobal.E_UIRecipeBookHide, CookTutorial))
		{
			Debug.Log("message CookTutorial removed");
			dispatcher.RemoveListener(EventGlobal.E_UIRecipeBookHide, CookTutorial);
		}
	}
}
