/*
 * Binds the injected email view to the mediator lifecycle: loads it on register and tears it down
 * on remove, while the pre-register and back-button overrides do nothing.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class UIEmailMediator : BaseMediator
{
    [Inject] public UIEmailView view { get; set; }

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
