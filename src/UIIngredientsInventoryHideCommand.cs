/*
 * Finds the ingredients inventory view by type, destroys its object and unloads unused assets, or
 * logs an error when no view is loaded.
 */
using UnityEngine;

public class UIIngredientsInventoryHideCommand : BaseCommand
{
    public UIIngredientsInventoryHideCommand() {}

    public override void Execute()
    {
        UIIngredientsInventoryView inventoryView = Object.FindObjectOfType<UIIngredientsInventoryView>();
        GameObject go = inventoryView ? inventoryView.gameObject : null;
        if (!go)
        {
            Log.Error("GameObject.Find UIIngredientsInventory == NULL");
        }
        else
        {
            Object.Destroy(go);
            go = null;
            Resources.UnloadUnusedAssets();
        }
        // Also runs when nothing was found; on success it follows the unload already made inside
        // the branch.
        Resources.UnloadUnusedAssets();
        Log.Write("UIIngredientsInventoryHideCommand");
    }
}
