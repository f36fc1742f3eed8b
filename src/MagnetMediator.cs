/*
 * Runs the magnet view's LoadView on registration and RemoveView on removal, so its magnet enable,
 * disable and clear listeners exist only while mediated.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class MagnetMediator : BaseMediator
{
    [Inject]
    public MagnetView view { get; set; }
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
