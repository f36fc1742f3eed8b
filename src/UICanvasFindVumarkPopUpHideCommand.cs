/*
 * Closes the find-vumark pop-up by disabling its canvas and destroying its object. When the object
 * is missing, nothing happens except the final log line.
 */
using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class UICanvasFindVumarkPopUpHideCommand : BaseCommand
{
    public UICanvasFindVumarkPopUpHideCommand() { }

    public override void Execute()
    {
        Object findVumarkPopUp = GameObject.Find("UICanvasFindVumarkPopUp");
        // Unlike the other hide commands, a missing pop-up is not logged as an error.
        if (!findVumarkPopUp)
        {
        }
        else
        {
            ((GameObject) findVumarkPopUp).GetComponent<Canvas>().enabled = false;
            Object.Destroy(findVumarkPopUp);
            findVumarkPopUp = null;
        }
        
        Log.Write("UICanvasFindVumarkPopUpHideCommand");
    }
}
