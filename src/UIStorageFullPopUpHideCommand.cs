/*
 * Finds the active object named UIStorageFullPopUp, turns off its canvas and destroys it. When no
 * such object is active, only an error is logged; the completion log line runs in both cases.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIStorageFullPopUpHideCommand : BaseCommand
{
    public override void Execute()
    {
        GameObject UIStorageFullPopUp = GameObject.Find("UIStorageFullPopUp");
        if (!UIStorageFullPopUp)
        {
            Log.Error("GameObject.Find UIStorageFullPopUp == NULL");
        }
        else
        {
            // Turning off the canvas hides the pop-up now, while Destroy completes only at the end
            // of the frame.
            Canvas canvas = UIStorageFullPopUp.GetComponent<Canvas>();
            canvas.enabled = false;

            Object.Destroy(UIStorageFullPopUp);
            UIStorageFullPopUp = null;
        }
        Log.Write("UIStorageFullPopUpHideCommand");
    }
}
