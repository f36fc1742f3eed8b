using strange.extensions.mediation.impl;

public class UICookingScreenMediator : BaseMediator
{
	[Inject]
	public UICookingScreenView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}

	/// <summary>
	/// Left empty: the mini-games switch menu view handles the back button.
	/// </summary>
	public override void onAppBackButton()
	{
	}
}
