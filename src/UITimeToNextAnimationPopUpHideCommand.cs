/*
 * Finds the active object named UITimeToNextAnimationPopUp, turns off its canvas and destroys it,
 * or logs an error when none is active. The final log line runs in both cases.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UITimeToNextAnimationPopUpHideCommand : BaseCommand
{
    public override void Execute()
    {
        GameObject UITimeToNextAnimationPopUp = GameObject.Find("UITimeToNextAnimationPopUp");
        if (!UITimeToNextAnimationPopUp)
        {
            Log.Error("GameObject.Find UITimeToNextAnimationPopUp == NULL");
        }
        else
        {
            // Turning off the canvas hides the pop-up in this frame, because Destroy waits until
            // the frame ends.
            Canvas canvas = UITimeToNextAnimationPopUp.GetComponent<Canvas>();
            canvas.enabled = false;

            Object.Destroy(UITimeToNextAnimationPopUp);
            UITimeToNextAnimationPopUp = null;
        }
        Log.Write("UITimeToNextAnimationPopUpHideCommand");

    }

   
}
