/*
 * Finds the active object named UIZalvolioAdvice, destroys it and unloads unused assets. No canvas
 * is turned off first. When nothing is found, an error is logged, and the unload still runs.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIZalvolioAdviceHideCommand : BaseCommand {
    public override void Execute()
    {
        GameObject UIZalvolioAdvice = GameObject.Find("UIZalvolioAdvice");
        if (!UIZalvolioAdvice)
        {
            Log.Error("GameObject.Find UIZalvolioAdvice == NULL");
        }
        else
        {
            // Without a canvas step, the advice may stay visible until the deferred destroy at the
            // end of the frame.
            Object.Destroy(UIZalvolioAdvice);
            UIZalvolioAdvice = null;
            Resources.UnloadUnusedAssets();
        }

        Resources.UnloadUnusedAssets();
        Log.Write("UIZalvolioAdviceHideCommand");
    }

   
}
