/*
 * Ties the help pop-up view to mediator registration: registering loads the view and removal tears
 * it down, while pre-registration and the back button do nothing.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class UIHelpPopUpMediator : BaseMediator
{
    [Inject]
    public UIHelpPopUpView view {get;set;}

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
