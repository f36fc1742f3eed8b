using UnityEngine;
using strange.extensions.command.impl;

/// <summary>
/// Only checks that the payload is a SeedsInventoryModel and logs an error otherwise.
/// </summary>
public class SeedsInventoryUpdateViewCommand : BaseCommand
{
	public override void Execute()
	{
		if(eventData.data is SeedsInventoryModel == false)
		{
			Debug.LogError("FarmingInventoryUpdateViewCommand: eventData.data is not InventoryModel");
		}
	}
}
