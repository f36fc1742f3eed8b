/*
 * Closes the help pop-up by disabling its canvas and destroying its object; a missing object is
 * only logged.
 */
using System;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class UICanvasHelpPopUpHideCommand : BaseCommand
{
    public UICanvasHelpPopUpHideCommand() { }

    public override void Execute()
    {
        Object helpPopUp = GameObject.Find("UICanvasHelpPopUp");
        if (!helpPopUp)
        {
            Log.Error("GameObject.Find UICanvasHelpPopUp == NULL");
            
        }
        else
        {
            ((GameObject) helpPopUp).GetComponent<Canvas>().enabled = false;
            // Destroy is deferred to the end of the frame, so the canvas is disabled first to hide
            // the pop-up at once. Nulling the local leaves the static canvas field as it was.
            Object.Destroy(helpPopUp);
            helpPopUp = null;
        }
        
        Log.Write("UICanvasHelpPopUpHideCommand");
    }
}
