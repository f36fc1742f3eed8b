/*
 * Destroys the object of the first loaded chest view found by type and unloads unused assets, or
 * logs an error if there is none.
 */
using UnityEngine;

public class UIChestHideCommand : BaseCommand
{
    public UIChestHideCommand() {}

    public override void Execute()
    {
        UIChestView chestView = Object.FindObjectOfType<UIChestView>();
        GameObject go = chestView ? chestView.gameObject : null;
        if (!go)
        {
            Log.Error("GameObject.Find UIChestView == NULL");
        }
        else
        {
            Object.Destroy(go);
            go = null;
            Resources.UnloadUnusedAssets();
        }
        // Runs on both branches, so on success unused assets are unloaded twice.
        Resources.UnloadUnusedAssets();
        Log.Write("UIChestHideCommand");
    }
}
