/*
 * Disables and destroys the popup when one is found by name; a missing popup is skipped without
 * logging.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasVumarkAlreadyOpenPopUpHideCommand : BaseCommand
{
    public UICanvasVumarkAlreadyOpenPopUpHideCommand() {}

    public override void Execute()
    {
        GameObject menu = GameObject.Find("UICanvasVumarkAlreadyOpenPopUp");
        if (menu)
        {
            menu.GetComponent<Canvas>().enabled = false;
            Object.Destroy(menu);
            menu = null;
        }
        Log.Write("UICanvasVumarkAlreadyOpenPopUpHideCommand");
    }
}
