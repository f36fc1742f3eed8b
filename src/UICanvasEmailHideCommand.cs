/*
 * Closes the email screen by disabling its canvas and destroying its object; a missing object is
 * only logged.
 */
using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class UICanvasEmailHideCommand : BaseCommand
{
    public UICanvasEmailHideCommand() { }

    public override void Execute()
    {
        Object email = GameObject.Find("UICanvasEmail");
        if (!email)
        {
            Log.Error("GameObject.Find UICanvasEmail == NULL");
            
        }
        else
        {
            ((GameObject) email).GetComponent<Canvas>().enabled = false;
            // Destroy is deferred to the end of the frame, so disabling the canvas first hides it
            // at once. Nulling the local leaves the static canvas field as it was.
            Object.Destroy(email);
            email = null;
        }
        
        Log.Write("UICanvasEmailHideCommand");
    }
}
