/*
 * Binds the screenshot view to the mediator lifecycle: registration adds its take-screenshot
 * listener, removal detaches it, and the back button does nothing.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class ScreenShotMediator : BaseMediator
{
    [Inject]
    public ScreenShotView view { get; set; }
    public override void PreRegister()
    {
    }

    override
    public void OnRegister()
    {
        view.LoadView();
    }

    override
    public void OnRemove()
    {
        view.RemoveView();
    }

    override
    public void onAppBackButton()
    {
    }
}
