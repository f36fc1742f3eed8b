/*
 * Registering starts the splash's hide wait; removal passes that same coroutine to
 * Executer.StopExecution.
 */
using strange.extensions.mediation.impl;

public class UILoadingScreenMediator : BaseMediator
{
	[Inject]
	public UILoadingScreenView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
