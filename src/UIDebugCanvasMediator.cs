/*
 * Connects the debug canvas view to the mediator lifecycle: it is loaded on registration and
 * removed on removal, and the app back button does nothing here.
 */
using strange.extensions.mediation.impl;

public class UIDebugCanvasMediator : BaseMediator
{
    [Inject]
    public UIDebugCanvasView view { get; set; }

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
    }
}
