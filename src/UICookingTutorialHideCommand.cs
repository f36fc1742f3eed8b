/*
 * Finds the active object named UICanvasCookingTutorial, turns off its canvas and destroys it, and
 * logs an error when it is absent; the completion log line runs in either case.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UICookingTutorialHideCommand : BaseCommand
{
    public override void Execute()
    {
        GameObject UICookingTutorial = GameObject.Find("UICanvasCookingTutorial");
        if (!UICookingTutorial)
        {
            Log.Error("GameObject.Find UICanvasCookingTutorial == NULL");
        }
        else
        {
            // Disabling the canvas hides it in the current frame, because Destroy is deferred to
            // the end of the frame.
            Canvas canvas = UICookingTutorial.GetComponent<Canvas>();
            canvas.enabled = false;

            Object.Destroy(UICookingTutorial);
            UICookingTutorial = null;
        }
        Log.Write("UICookingTutorialHideCommand");
    }

   
}
