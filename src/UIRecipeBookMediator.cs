/*
 * Ties the recipe book view to the mediator's lifetime: registering loads it, removal tears it
 * down, and the back button does nothing.
 */
using strange.extensions.mediation.impl;

public class UIRecipeBookMediator : BaseMediator
{
    [Inject]
    public UIRecipeBookView view { get; set; }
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
