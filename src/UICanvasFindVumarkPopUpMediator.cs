/*
 * Registering opens the find-VuMark pop-up with its animation; device back closes it like its
 * close button.
 */
using strange.extensions.mediation.impl;

public class UICanvasFindVumarkPopUpMediator : BaseMediator
{
	[Inject]
	public UICanvasFindVumarkPopUpView view { get; set; }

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
