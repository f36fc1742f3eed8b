/*
 * Checks that the HUD canvas object exists in the scene and calls Fail when it does not, which
 * stops a command sequence it is part of; the log line is written either way.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class UICanvasCheckForHUDCommand : BaseCommand
{
    public UICanvasCheckForHUDCommand() { }

    public override void Execute()
    {
        Object hud = GameObject.Find("UICanvasHUD");
        if (!hud)
        {
            Fail();
            Log.Error("GameObject.Find UICanvasHUD == NULL");
        }
        
        Log.Write("UICanvasCheckForHUDCommand");
    }
}
