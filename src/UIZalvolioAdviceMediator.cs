/*
 * Registering loads the advice bubble's view, which wires its click; removal calls the view's
 * RemoveView.
 */
using strange.extensions.mediation.impl;

public class UIZalvolioAdviceMediator : BaseMediator
{
	[Inject]
	public UIZalvolioAdviceView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
