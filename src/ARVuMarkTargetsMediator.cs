/*
 * Calls the view's LoadView when the mediator registers and RemoveView when it is removed, so the
 * VuMark callbacks live exactly as long as the mediator.
 */
using strange.extensions.mediation.impl;

public class ARVuMarkTargetsMediator : BaseMediator
{
	[Inject]
	public ARVuMarkTargetsView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
