/*
 * Disables and destroys the start menu canvas found by its object name, or logs an error when none
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasStartMenuHideCommand : BaseCommand
{
    public UICanvasStartMenuHideCommand() {}

    public override void Execute()
    {
        GameObject menu = GameObject.Find("UICanvasStartMenu");
        if (!menu)
        {
            Log.Error("GameObject.Find UICanvasStartMenu == NULL");
        }
        else
        {
            // Destroy takes effect at the end of the frame, so disabling the canvas first hides it
            // right away.
            menu.GetComponent<Canvas>().enabled = false;
            Object.Destroy(menu);
            menu = null;
        }
        Log.Write("UICanvasStartMenuHideCommand");
    }
}
