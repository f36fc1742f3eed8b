using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Removes the find-vumark popup; if it is not open, this does nothing and logs no error.
/// </summary>
public class UICanvasFindVumarkPopUpHideCommand : BaseCommand
{
    public UICanvasFindVumarkPopUpHideCommand() { }

    public override void Execute()
    {
        Object prefab = GameObject.Find("UICanvasFindVumarkPopUp");
        if (!prefab)
        {
        }
        else
        {
            ((GameObject) prefab).GetComponent<Canvas>().enabled = false;
            // The canvas is disabled first because Destroy takes effect only at the end of the
            // frame.
            Object.Destroy(prefab);
            prefab = null;
        }
        
        Log.Write("UICanvasFindVumarkPopUpHideCommand");
    }
}
