/*
 * Registering wires the seed slots to planting and listens for updates; removal unhooks that
 * listener.
 */
using strange.extensions.mediation.impl;

public class UISeedsInventoryMediator : BaseMediator
{
	[Inject]
	public UISeedsInventoryView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
