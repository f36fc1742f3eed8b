using strange.extensions.mediation.impl;

public class UIInteractiveHintMediator : BaseMediator
{
	[Inject]
	public UIInteractiveHintView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
