using UnityEngine;
using strange.extensions.command.impl;

/// <summary>
/// Moves the ingredients inventory forward one step and refreshes its view.
/// </summary>
public class IngredientsInventoryNextCommand : BaseCommand
{
	[Inject]
	public IngredientsInventoryModel inventoryModel {get; private set;}

	public override void Execute()
	{
		inventoryModel.GoNext();
		dispatcher.Dispatch(EventGlobal.E_IngredientsInventoryUpdateView, inventoryModel);
	}
}
