/*
 * Finds the seeds inventory view by type, destroys its object and unloads unused assets, or logs
 * an error when no view is loaded.
 */
using UnityEngine;

public class UISeedsInventoryHideCommand : BaseCommand
{
    public UISeedsInventoryHideCommand() {}

    public override void Execute()
    {
        UISeedsInventoryView inventoryView = Object.FindObjectOfType<UISeedsInventoryView>();
        GameObject go = inventoryView ? inventoryView.gameObject : null;
        if (!go)
        {
            Log.Error("GameObject.Find UISeedsInventoryView == NULL");
        }
        else
        {
            Object.Destroy(go);
            go = null;
            Resources.UnloadUnusedAssets();
        }
        // Runs whether or not a view was found, so the success path unloads twice.
        Resources.UnloadUnusedAssets();
        Log.Write("UISeedsInventoryHideCommand");
    }
}
