/*
 * Records a Recipe_Unlocked analytics event when the payload is a Recipe; a null or non-Recipe
 * payload is only logged.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class CookingRecipeUnlockedCommand : BaseCommand
{
	public override void Execute()
	{
		Recipe unlockedRecipe = eventData.data as Recipe;
		if(unlockedRecipe == null)
		{
			Debug.Log("CookingRecipeUnlockedCommand data == null");
			return;
		}

		eventTracking.LogEvent("Recipe_Unlocked");
	}
}
