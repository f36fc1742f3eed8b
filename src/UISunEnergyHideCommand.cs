/*
 * Finds the active UISunEnergyView, destroys its GameObject and unloads unused assets. Unlike the
 * recipe book hide command, the unload and the completion log line run only when a view was found.
 * When none is found, just an error is logged.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UISunEnergyHideCommand : BaseCommand
{
    public override void Execute()
    {
        UISunEnergyView uiSunEnergyView = Object.FindObjectOfType<UISunEnergyView>();
        if (uiSunEnergyView != null)
        {
            // The whole GameObject is destroyed, so any other components on it are removed
            // together with the view.
            GameObject gameObject = uiSunEnergyView.gameObject;
            if (!gameObject)
            {
                Log.Error("GameObject.Find UISunEnergy == NULL");
            }
            else
            {
                Object.Destroy(gameObject);
                gameObject = null;
                Resources.UnloadUnusedAssets();
            }
            Resources.UnloadUnusedAssets();
            Log.Write("UISunEnergyHideCommand");
        }
        else
        {
            Log.Error("GameObject.Find UISunEnergy == NULL");
        }
    }
}
