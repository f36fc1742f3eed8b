using UnityEngine;
using strange.extensions.command.impl;

/// <summary>
/// Moves the seeds inventory forward one step and refreshes its view.
/// </summary>
public class SeedsInventoryNextCommand : BaseCommand
{
	[Inject]
	public SeedsInventoryModel inventoryModel {get; private set;}

	public override void Execute()
	{
		inventoryModel.GoNext();
		dispatcher.Dispatch(EventGlobal.E_SeedsInventoryUpdateView, inventoryModel);
	}
}
