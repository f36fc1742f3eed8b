/*
 * Ties the heroic stories screen view to mediator registration, loading it when registered and
 * removing it when the mediator is removed; the other hooks are empty.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class UIHeroicStoriesScreenMediator : BaseMediator
{
    [Inject]
    public UIHeroicStoriesScreenView view {get;set;}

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
