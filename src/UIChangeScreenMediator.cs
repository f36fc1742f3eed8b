/*
 * Registering starts the curtain's fade-in; removal kills any fade tween still running.
 */
using strange.extensions.mediation.impl;

public class UIChangeScreenMediator : BaseMediator
{
	[Inject]
	public UIChangeScreenView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
