/*
 * Finds the active UIZalvolioCoinsBuyPopUpView, destroys its GameObject and unloads unused assets.
 * When no view is active, only an error is logged; the unload and the completion log line run
 * either way.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIZalvolioCoinsBuyPopUpHideCommand : BaseCommand
{
    public override void Execute()
    {
        var view = Object.FindObjectOfType<UIZalvolioCoinsBuyPopUpView>();

        if (view == null)
        {
            Log.Error("GameObject.Find UIZalvolioCoinsBuyPopUpView == NULL");
        }
        else
        {
            // Destroying the view's GameObject removes the entire pop-up, not just the view
            // component.
            Object.Destroy(view.gameObject);
            view = null;
            Resources.UnloadUnusedAssets();
        }
        Resources.UnloadUnusedAssets();
        Log.Write("UIZalvolioCoinsBuyPopUpHideCommand");
    }
}
