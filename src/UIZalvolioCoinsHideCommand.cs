using strange.extensions.command.impl;
using UnityEngine;

public class UIZalvolioCoinsHideCommand : BaseCommand
{
    public override void Execute()
    {
        // Only an active UIZalvolioCoinsView is found. When none exists, only an error is logged.
        var view = Object.FindObjectOfType<UIZalvolioCoinsView>();

        if (view == null)
        {
            Log.Error("GameObject.Find UIZalvolioCoins == NULL");
        }
        else
        {
            Object.Destroy(view.gameObject);
            view = null;
            Resources.UnloadUnusedAssets();
        }

        // Runs whether or not anything was destroyed.
        Resources.UnloadUnusedAssets();
        Log.Write("UIZalvolioCoinsHideCommand");
    }
}
