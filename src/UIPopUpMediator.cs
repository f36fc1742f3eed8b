/*
 * Mediates the injected popup view: logs each lifecycle step, runs the view's LoadView on
 * registration and RemoveView on removal, and forwards back-button presses to the view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class UIPopUpMediator : BaseMediator
{
    [Inject]
    public UIPopUpView view { get; set; }
    public override void PreRegister()
    {
        Log.Write("PopUpMediator PreRegister");
    }

    override
    public void OnRegister()
    {
        Log.Write("PopUpMediator OnRegister");
        view.LoadView();
    }

    override
    public void OnRemove()
    {
        Log.Write("PopUpMediator OnRemove");
        view.RemoveView();
    }

    override
    public void onAppBackButton()
    {
        view.onAppBackButton();
    }
}
