/*
 * Closes the end-of-series screen by disabling its canvas and destroying its object; a missing
 * object is only logged.
 */
using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class UICanvasEndOfSeriesHideCommand : BaseCommand
{
    public UICanvasEndOfSeriesHideCommand() { }

    public override void Execute()
    {
        Object endOfSeries = GameObject.Find("UICanvasEndOfSeries");
        if (!endOfSeries)
        {
            Log.Error("GameObject.Find UICanvasEndOfSeries == NULL");
            
        }
        else
        {
            ((GameObject) endOfSeries).GetComponent<Canvas>().enabled = false;
            // Destroy is deferred to the end of the frame, so the canvas is disabled first to hide
            // the screen immediately. Nulling the local leaves the static canvas field untouched.
            Object.Destroy(endOfSeries);
            endOfSeries = null;
        }
        
        Log.Write("UICanvasEndOfSeriesHideCommand");
    }
}
