/*
 * Closes the credits screen by disabling its canvas and destroying its object; a missing object is
 * only logged.
 */
using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class UICanvasCreditsHideCommand : BaseCommand
{
    public UICanvasCreditsHideCommand() { }

    public override void Execute()
    {
        Object credits = GameObject.Find("UICanvasCredits");
        if (!credits)
        {
            Log.Error("GameObject.Find UICanvasCredits== NULL");
            
        }
        else
        {
            ((GameObject) credits).GetComponent<Canvas>().enabled = false;
            // Destroy takes effect at the end of the frame, so the canvas is disabled first to
            // hide it at once. Clearing the local does not touch the static canvas field.
            Object.Destroy(credits);
            credits = null;
        }
        
        Log.Write("UICanvasCreditsHideCommand");
    }
}
