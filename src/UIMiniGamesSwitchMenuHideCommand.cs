/*
 * Destroys the loaded mini-games menu found by its view type and unloads unused assets, or logs an
 * error when no menu exists.
 */
using UnityEngine;

public class UIMiniGamesSwitchMenuHideCommand : BaseCommand
{
    public UIMiniGamesSwitchMenuHideCommand() {}

    public override void Execute()
    {
        UIMiniGamesSwitchMenuView menuView = Object.FindObjectOfType<UIMiniGamesSwitchMenuView>();
        GameObject go = menuView ? menuView.gameObject : null;
        if (!go)
        {
            Log.Error("GameObject.Find UIMiniGamesSwitchMenu == NULL");
        }
        else
        {
            // Once this is gone, the show command finds no named menu and rebuilds it from the
            // prefab.
            Object.Destroy(go);
            go = null;
            Resources.UnloadUnusedAssets();
        }
        Resources.UnloadUnusedAssets();
        Log.Write("UIMiniGamesSwitchMenuHideCommand");
    }
}
