/*
 * Finds the active UIRecipeBookView anywhere in the scene, destroys its whole GameObject and asks
 * Unity to unload assets that nothing references any more. When no view is active, only an error
 * is logged, and the unload still runs on that path.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIRecipeBookHideCommand : BaseCommand
{
    public override void Execute()
    {
        UIRecipeBookView view = Object.FindObjectOfType<UIRecipeBookView>();
        // The view is checked first, because reading gameObject from a null reference would throw.
        GameObject uiRecipeBookGo = view != null ? view.gameObject : null;
        if (!uiRecipeBookGo)
        {
            Log.Error("GameObject.Find UIRecipeBook == NULL");
        }
        else
        {
            Object.Destroy(uiRecipeBookGo);
            uiRecipeBookGo = null;
            Resources.UnloadUnusedAssets();
        }

        Resources.UnloadUnusedAssets();
        Log.Write("UISunEnergyHideCommand");
    }
}
