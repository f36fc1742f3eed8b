/*
 * Disables and destroys the clear-cache confirmation found by name, or logs an error when none
 * exists; disabling first hides it before the end-of-frame Destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIConfirmClearCachePopUpHideCommand : BaseCommand
{
    public UIConfirmClearCachePopUpHideCommand() {}

    public override void Execute()
    {
        GameObject menu = GameObject.Find("UIConfirmClearCachePopUp");
        if (!menu)
        {
            Log.Error("GameObject.Find UIConfirmClearCachePopUp == NULL");
        }
        else
        {
            menu.GetComponent<Canvas>().enabled = false;
            Object.Destroy(menu);
            menu = null;
        }
        Log.Write("UIConfirmClearCachePopUpHideCommand");
    }
}
