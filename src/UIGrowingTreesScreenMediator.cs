/*
 * Ties the injected growing-trees screen view to the mediator lifecycle: loads it on register and
 * removes it on remove; other hooks do nothing.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class UIGrowingTreesScreenMediator : BaseMediator
{
    [Inject] public UIGrowingTreesScreenView view { get; set; }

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
