/*
 * Registering starts the balance view listening for coin updates; removal stops it through
 * RemoveView.
 */
using strange.extensions.mediation.impl;

public class UIZalvolioCoinsMediator : BaseMediator
{
	[Inject]
	public UIZalvolioCoinsView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
