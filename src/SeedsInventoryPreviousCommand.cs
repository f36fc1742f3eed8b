using strange.extensions.command.impl;

/// <summary>
/// Moves the seeds inventory back one step and refreshes its view.
/// </summary>
public class SeedsInventoryPreviousCommand : BaseCommand
{
	[Inject]
	public SeedsInventoryModel inventoryModel {get; private set;}
	
	public override void Execute()
	{
		inventoryModel.GoPrevious();
		dispatcher.Dispatch(EventGlobal.E_SeedsInventoryUpdateView, inventoryModel);
	}
}
