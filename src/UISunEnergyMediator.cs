/*
 * Registering listens for energy updates and starts the five-second model request; removal drops
 * the listener.
 */
using strange.extensions.mediation.impl;

public class UISunEnergyMediator : BaseMediator
{
	[Inject]
	public UISunEnergyView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
