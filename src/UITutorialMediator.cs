/*
 * Device back counts as a press of next, so it steps through the lifted parts before the tutorial
 * closes.
 */
using strange.extensions.mediation.impl;

public class UITutorialMediator : BaseMediator
{
	[Inject]
	public UITutorialView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}

	public override void onAppBackButton()
	{
		view.OnNext();
	}
}
