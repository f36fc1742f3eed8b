/*
 * Disables and destroys the update popup canvas found by name, or logs an error if it is absent;
 * disabling first hides it before the end-of-frame Destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasUpdatePopUpHideCommand : BaseCommand
{
    public UICanvasUpdatePopUpHideCommand() {}

    public override void Execute()
    {
        GameObject menu = GameObject.Find("UICanvasUpdatePopUp");
        if (!menu)
        {
            Log.Error("GameObject.Find UICanvasUpdatePopUp == NULL");
        }
        else
        {
            menu.GetComponent<Canvas>().enabled = false;
            Object.Destroy(menu);
            menu = null;
        }
        Log.Write("UICanvasUpdatePopUpHideCommand");
    }
}
