/*
 * Forwards register, removal and the device back button to the unlocked-recipe view's LoadView,
 * RemoveView and OnBack.
 */
using strange.extensions.mediation.impl;

public class UIUnlockedRecipePopUpMediator : BaseMediator
{
	[Inject]
	public UIUnlockedRecipePopUpView view { get; set; }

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
