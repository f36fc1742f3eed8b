using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// The tree field's seeds; a slot plants its seed in the selected cell.
/// </summary>
public class UISeedsInventoryView : UIInventoryView<SweetTreeSeed>
{
	protected override EventGlobal UpdateEvent { get { return EventGlobal.E_SeedsInventoryUpdateView; } }
	protected override EventGlobal SlotEvent { get { return EventGlobal.E_PlantSeed; } }
	protected override EventGlobal PreviousEvent { get { return EventGlobal.E_SeedsInventoryPrevious; } }
	protected override EventGlobal NextEvent { get { return EventGlobal.E_SeedsInventoryNext; } }

	protected override void UpdateViewEvent(IEvent eventData)
	{
		var model = eventData.data as SeedsInventoryModel;
		UpdateView(model.VisibleItems, model.IsStart(), model.IsEnd());
	}
}
