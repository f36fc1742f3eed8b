/*
 * Binds the inventory strip to the ingredients events; the update payload is read as an
 * IngredientsInventoryModel, whose visible items and start and end flags redraw the slots and
 * arrows.
 */
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// The cooking screen's ingredients; a slot puts its ingredient into the cooking slots.
/// </summary>
public class UIIngredientsInventoryView : UIInventoryView<Ingredient>
{
	protected override EventGlobal UpdateEvent { get { return EventGlobal.E_IngredientsInventoryUpdateView; } }
	protected override EventGlobal SlotEvent { get { return EventGlobal.E_IngredientsInventoryItemSelected; } }
	protected override EventGlobal PreviousEvent { get { return EventGlobal.E_IngredientsInventoryPrevious; } }
	protected override EventGlobal NextEvent { get { return EventGlobal.E_IngredientsInventoryNext; } }

	protected override void UpdateViewEvent(IEvent eventData)
	{
		var model = eventData.data as IngredientsInventoryModel;
		// On the first page IsStart disables previous; on the last, IsEnd disables next.
		UpdateView(model.VisibleItems, model.IsStart(), model.IsEnd());
	}
}
