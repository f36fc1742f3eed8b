using UnityEngine;
using strange.extensions.command.impl;

/// <summary>
/// Only checks that the payload is an IngredientsInventoryModel and logs an error otherwise.
/// </summary>
public class UpdateRecipeBookViewCommand : BaseCommand
{
	public override void Execute()
	{
		if(eventData.data is IngredientsInventoryModel == false)
		{
			Debug.LogError("UpdateRecipeBookViewCommand eventData.data is not RecipeBookModel");
		}
	}
}
