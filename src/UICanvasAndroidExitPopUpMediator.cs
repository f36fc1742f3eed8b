/*
 * Loads and removes the exit pop-up along with the mediator; the back key answers no rather than
 * quitting.
 */
using strange.extensions.mediation.impl;

public class UICanvasAndroidExitPopUpMediator : BaseMediator
{
	[Inject]
	public UICanvasAndroidExitPopUpView view { get; set; }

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
		view.OnBack();
	}
}
