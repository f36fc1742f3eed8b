/*
 * Disables and destroys the hint canvas when one is found by name, and does nothing else when it
 * is absent.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasVumarkHintHideCommand : BaseCommand
{
    public UICanvasVumarkHintHideCommand() {}

    public override void Execute()
    {
        GameObject menu = GameObject.Find("UICanvasVumarkHint");
        if (menu)
        {
            menu.GetComponent<Canvas>().enabled = false;
            Object.Destroy(menu);
            menu = null;
        }
        Log.Write("UICanvasVumarkHint");
    }
}
