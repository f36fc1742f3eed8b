/*
 * Removes the UICanvasInstructions object. Its Canvas is disabled first because Destroy takes
 * effect only at the end of the frame, so the screen disappears immediately.
 */
using UnityEngine;

public class UICanvasInstructionsHideCommand : BaseCommand
{
    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasInstructions");
        if (!gameObject)
        {
            Log.Error("GameObject.Find UICanvasInstructions == NULL");
        }
        else
        {
            gameObject.GetComponent<Canvas>().enabled = false;
            Destroy(gameObject);
            gameObject = null;
        }
        Log.Write("UICanvasInstructionsHideCommand");
    }
}
