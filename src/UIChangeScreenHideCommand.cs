/*
 * Hides the change screen in two steps. Execute retains the command and starts the view's hide.
 * Hide, handed to the view through OnHide, then releases the command, destroys the object and
 * unloads unused assets.
 */
using UnityEngine;
using UnityEngine.Events;

public class UIChangeScreenHideCommand : BaseCommand
{
    /// <summary>
    /// Kept on the instance because Hide runs in a later call and needs the object that Execute
    /// found.
    /// </summary>
    private GameObject GO;

    public UIChangeScreenHideCommand(){}

    public override void Execute()
    {
        GO = GameObject.Find("UIChangeScreen");
        if (GO == null)
        {
            Log.Error("GameObject.Find UIChangeScreen == NULL");
        }
        else
        {
            UIChangeScreenView view = GO.GetComponent<UIChangeScreenView>();
            if (view != null)
            {
                Retain();
                view.OnHide(Hide);
                view.StartHide();
            }
        }
        Resources.UnloadUnusedAssets();
    }

    public void Hide()
    {
        Release();
        Object.Destroy(GO);
        GO = null;
        Resources.UnloadUnusedAssets();
        Log.Write("UIChangeScreenHideCommand");
    }
}
