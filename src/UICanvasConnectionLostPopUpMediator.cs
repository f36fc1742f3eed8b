/*
 * Loads and removes the connection-lost pop-up along with the mediator; the back key calls the
 * view's OnBack.
 */
using strange.extensions.mediation.impl;

public class UICanvasConnectionLostPopUpMediator : BaseMediator
{
	[Inject]
	public UICanvasConnectionLostPopUpView view { get; set; }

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
