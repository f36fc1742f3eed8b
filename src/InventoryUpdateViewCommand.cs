using UnityEngine;
using strange.extensions.command.impl;

/// <summary>
/// Only checks that the payload is an ingredients or seeds inventory model and logs an error
/// otherwise.
/// </summary>
public class InventoryUpdateViewCommand : BaseCommand
{
	public override void Execute()
	{
		if(eventData.data is IngredientsInventoryModel == false && 
			eventData.data is SeedsInventoryModel == false)
		{
			Debug.LogError("InventoryUpdateViewCommand: eventData.data is not InventoryModel");
		}
	}
}
