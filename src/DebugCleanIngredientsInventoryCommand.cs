/*
 * Deletes each ingredient's PlayerPrefs key, built as "ingredient" plus FullID, then calls
 * LoadData before sending the view update, so the view receives the model after the keys are gone.
 */
using UnityEngine;

public class DebugCleanIngredientsInventoryCommand : BaseCommand
{
	public DebugCleanIngredientsInventoryCommand(){}

	[Inject]public IngredientsInventoryModel inventory { get; private set; }
	[Inject]public IngredientsPrototypeManager ingredients { get; private set; }

	public override void Execute() 
	{ 
		foreach(var ingredient in ingredients.All())
		{
			PlayerPrefs.DeleteKey("ingredient"+ingredient.FullID);
		}
		inventory.LoadData();
		dispatcher.Dispatch(EventGlobal.E_IngredientsInventoryUpdateView,inventory);
	}
}
