/*
 * Ties the share popup view to the mediator's lifetime: loads it on register, removes it on
 * removal, and ignores the back button.
 */
using strange.extensions.mediation.impl;

public class UISharePopUpMediator : BaseMediator
{
    [Inject]
    public UISharePopUpView view { get; set; }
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
