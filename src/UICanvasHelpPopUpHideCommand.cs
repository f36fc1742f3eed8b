using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Removes the help popup if it is open.
/// </summary>
public class UICanvasHelpPopUpHideCommand : BaseCommand
{
    public UICanvasHelpPopUpHideCommand() { }

    public override void Execute()
    {
        Object prefab = GameObject.Find("UICanvasHelpPopUp");
        if (!prefab)
        {
            Log.Error("GameObject.Find UICanvasHelpPopUp == NULL");
            
        }
        else
        {
            ((GameObject) prefab).GetComponent<Canvas>().enabled = false;
            // The canvas is disabled first because Destroy takes effect only at the end of the
            // frame.
            Object.Destroy(prefab);
            prefab = null;
        }
        
        Log.Write("UICanvasHelpPopUpHideCommand");
    }
}
