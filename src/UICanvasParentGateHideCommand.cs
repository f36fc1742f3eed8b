/*
 * Destroys the UICanvasParentGate object, disabling its Canvas first because the destroy completes
 * only at frame end; if the object is absent, only an error is logged.
 */
using UnityEngine;

public class UICanvasParentGateHideCommand : BaseCommand
{
    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasParentGate");
        if (!gameObject)
        {
            Log.Error("GameObject.Find UICanvasParentGate == NULL");
        }
        else
        {
            gameObject.GetComponent<Canvas>().enabled = false;
            Destroy(gameObject);
            gameObject = null;
        }
        Log.Write("UICanvasParentGateHideCommand");
    }
}
