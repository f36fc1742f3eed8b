/*
 * Ties the credits view to the mediator lifecycle: registering loads it, removal tears it down,
 * and the app back button closes it.
 */
using strange.extensions.mediation.impl;

public class UICreditsMediator : BaseMediator
{
    [Inject]
    public UICreditsView view { get; set; }

    public override void PreRegister()
    {
    }

    // Use this for initialization    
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
        Log.Write(ToString() + " onAppBackButton");
        view.OnBack();
    }
}
