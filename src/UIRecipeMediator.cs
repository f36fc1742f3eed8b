/*
 * Ties a recipe entry's view to the mediator's lifetime: loads it on register, removes it on
 * removal, ignores the back button.
 */
using strange.extensions.mediation.impl;

public class UIRecipeMediator : BaseMediator
{
    [Inject]
    public UIRecipeView view { get; set; }
    public override void PreRegister()
    {
    }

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
    }
}
