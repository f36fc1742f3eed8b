/*
 * Registering wires the chest buttons and starts the once-a-second model request; removal drops
 * the update listener.
 */
using strange.extensions.mediation.impl;

public class UIChestMediator : BaseMediator
{
	[Inject]
	public UIChestView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
