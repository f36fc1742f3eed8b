/*
 * Registering wires the ingredient slots, arrows and update listener; removal unhooks that
 * listener.
 */
using strange.extensions.mediation.impl;

public class UIIngredientsInventoryMediator : BaseMediator
{
	[Inject]
	public UIIngredientsInventoryView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
	}

	public override void OnRemove()
	{
		view.RemoveView();
	}
}
