/*
 * Destroys the active object named UICanvasPopUp, which UIPopUpShowCommand creates, and logs an
 * error when it is missing. When a mediation binder exists, the command also checks for a
 * UIPopUpView and logs if none is attached, but it destroys the object either way.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIPopUpHideCommand : BaseCommand
{
    public override void Execute()
    {
        Object goPopUpView = GameObject.Find("UICanvasPopUp");
        if (!goPopUpView)
        {
            Log.Error("GameObject.Find UICanvasPopUp == NULL");
        }
        else
        {
            if (mediationBinder != null)
            {
                UIPopUpView view = (goPopUpView as GameObject).GetComponent<UIPopUpView>();
                if (!view)
                {
                    Log.Error("View == NULL");
                }
            }
            // The canvas is not turned off first, so the pop-up may stay drawn until the deferred
            // destroy runs at the end of the frame.
            Object.Destroy(goPopUpView);
        }
        Log.Write("PopUpHideCommand");
    }

}
