using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Removes the end-of-series screen if it is open.
/// </summary>
public class UICanvasEndOfSeriesHideCommand : BaseCommand
{
    public UICanvasEndOfSeriesHideCommand() { }

    public override void Execute()
    {
        Object prefab = GameObject.Find("UICanvasEndOfSeries");
        if (!prefab)
        {
            Log.Error("GameObject.Find UICanvasEndOfSeries == NULL");
            
        }
        else
        {
            ((GameObject) prefab).GetComponent<Canvas>().enabled = false;
            // The canvas is disabled first because Destroy takes effect only at the end of the
            // frame.
            Object.Destroy(prefab);
            prefab = null;
        }
        
        Log.Write("UICanvasEndOfSeriesHideCommand");
    }
}
