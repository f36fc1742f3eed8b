/*
 * Calls the marker-targets view's LoadView on registration, which reparents scene image targets
 * and attaches trackable event handlers, and RemoveView on removal.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class ARMarkerTargetsMediator : BaseMediator
{
    [Inject]
    public ARMarkerTargetsView view { get; set; }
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
