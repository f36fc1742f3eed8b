/*
 * Registering opens the rate pop-up; device back acts as later, clearing RateUsModel.isFirstLaunch
 * before it closes.
 */
using strange.extensions.mediation.impl;

public class UICanvasRatePopUpMediator : BaseMediator
{
	[Inject]
	public UICanvasRatePopUpView view { get; set; }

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
