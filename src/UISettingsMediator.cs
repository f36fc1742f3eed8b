/*
 * Passes the settings view's load and remove to the mediator's lifetime and routes the back button
 * to the view.
 */
using strange.extensions.mediation.impl;

public class UISettingsMediator : BaseMediator
{
    [Inject]
    public UISettingsView view { get; set; }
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
        Log.Write(this.ToString() + " onAppBackButton");
        // The view also listens for the back event itself; its _closing guard means the close
        // still starts only once.
        view.OnBack();
    }
}
