/*
 * Forwards the end-of-series card's register and removal to its LoadView and RemoveView, which
 * only log.
 */
using strange.extensions.mediation.impl;

public class UIEndOfSeriesMediator : BaseMediator
{
	[Inject]
	public UIEndOfSeriesView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
