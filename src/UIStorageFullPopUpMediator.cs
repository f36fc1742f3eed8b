/*
 * Registering animates the storage-full pop-up and wires close; device back dispatches the same
 * hide event as close.
 */
using strange.extensions.mediation.impl;

public class UIStorageFullPopUpMediator : BaseMediator
{
	[Inject]
	public UIStorageFullPopUpView view { get; set; }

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
