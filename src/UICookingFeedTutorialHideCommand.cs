/*
 * Finds the active object named UICanvasCookingTutorial2, turns off its canvas and destroys it, or
 * logs an error when no such object is active; the closing log line runs on both paths.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UICookingFeedTutorialHideCommand : BaseCommand
{
    public override void Execute()
    {
        GameObject UICookingFeedTutorial = GameObject.Find("UICanvasCookingTutorial2");
        if (!UICookingFeedTutorial)
        {
            Log.Error("GameObject.Find UICanvasCookingTutorial2 == NULL");
        }
        else
        {
            // Destroy only takes effect at the end of the frame, so turning off the canvas first
            // hides it at once.
            Canvas canvas = UICookingFeedTutorial.GetComponent<Canvas>();
            canvas.enabled = false;

            Object.Destroy(UICookingFeedTutorial);
            UICookingFeedTutorial = null;
        }
        Log.Write("UICookingFeedTutorialHideCommand");
    }

   
}
