using strange.extensions.mediation.impl;

public class UIMiniGamesSwitchMenuMediator : BaseMediator
{
	[Inject]
	public UIMiniGamesSwitchMenuView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}

	/// <summary>
	/// Left empty: the view listens to the back button itself.
	/// </summary>
	public override void onAppBackButton()
	{
	}
}
