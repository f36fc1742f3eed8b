/*
 * Destroys the GameObject passed in eventData.data and unloads unused assets. If the data is
 * missing or is not a GameObject, only an error is logged, and the unload still runs.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIRecipeHideCommand : BaseCommand
{
    public override void Execute()
    {
        // The as-cast turns data of any other type into null, which the Unity bool test below
        // catches.
        GameObject uiRecipeGO = eventData.data as GameObject;

        if (!uiRecipeGO)
        {
            Log.Error("UIRecipeHideCommand eventData.data as GameObjec == NULL");
        }
        else
        {
            Object.Destroy(uiRecipeGO);
            uiRecipeGO = null;
            Resources.UnloadUnusedAssets();
        }

        Resources.UnloadUnusedAssets();
        Log.Write("UIRecipeHideCommand");
    }
}
