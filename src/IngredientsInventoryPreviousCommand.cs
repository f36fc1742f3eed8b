using strange.extensions.command.impl;

/// <summary>
/// Moves the ingredients inventory back one step and refreshes its view.
/// </summary>
public class IngredientsInventoryPreviousCommand : BaseCommand
{
	[Inject]
	public IngredientsInventoryModel inventoryModel {get; private set;}
	
	public override void Execute()
	{
		inventoryModel.GoPrevious();
		dispatcher.Dispatch(EventGlobal.E_IngredientsInventoryUpdateView, inventoryModel);
	}
}
