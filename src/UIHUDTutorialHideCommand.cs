/*
 * Finds the active object named UICanvasHUDTutorial, turns off its canvas and destroys it. If none
 * is active, an error is logged instead; the final log line always runs.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIHUDTutorialHideCommand : BaseCommand
{
    public override void Execute()
    {
        GameObject UIHUDTutorial = GameObject.Find("UICanvasHUDTutorial");
        if (!UIHUDTutorial)
        {
            Log.Error("GameObject.Find UICanvasHUDTutorial == NULL");
        }
        else
        {
            // Destroy waits until the end of the frame, so turning off the canvas first removes
            // the tutorial from view immediately.
            Canvas canvas = UIHUDTutorial.GetComponent<Canvas>();
            canvas.enabled = false;

            Object.Destroy(UIHUDTutorial);
            UIHUDTutorial = null;
        }
        Log.Write("UIHUDTutorialHideCommand");
    }
}
