/*
 * Forwards the VuMark hint's register and removal to its LoadView and RemoveView, which only log.
 */
using strange.extensions.mediation.impl;

public class UICanvasVumarkHintMediator : BaseMediator
{
	[Inject]
	public UICanvasVumarkHintView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
