/*
 * Loads and removes the congratulations pop-up along with the mediator; the back key calls the
 * view's OnBack.
 */
using strange.extensions.mediation.impl;

public class UICanvasCongratsPopUpMediator : BaseMediator
{
	[Inject]
	public UICanvasCongratsPopUpView view { get; set; }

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
