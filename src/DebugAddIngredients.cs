/*
 * Adds ten ingredients drawn at random from all prototypes to the inventory, then asks the view to
 * refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugAddIngredients : BaseCommand
{
	public DebugAddIngredients(){}

	[Inject]public IngredientsInventoryModel inventory { get; private set; }
	[Inject]public IngredientsPrototypeManager ingredients { get; private set; }

	public override void Execute() 
	{ 
		List<Ingredient> addedIngredients=new List<Ingredient>();
		List<Ingredient> allIngredients=new List<Ingredient>();
		allIngredients.AddRange(ingredients.All());
		for (int i = 0; i < 10; i++) 
		{
			// Draws with replacement, so one ingredient can appear several times; an empty
			// prototype list makes the index throw.
			addedIngredients.Add(allIngredients[Random.Range(0,allIngredients.Count)]);
		}
		inventory.Add(addedIngredients);
		dispatcher.Dispatch(EventGlobal.E_IngredientsInventoryUpdateView,inventory);
	}
}
