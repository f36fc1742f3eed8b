/*
 * Removes the UICanvasMap object, disabling its Canvas first so it stops drawing before the
 * deferred Destroy runs; a missing map is only logged.
 */
using UnityEngine;
public class UICanvasMapHideCommand : BaseCommand
{
    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasMap");
        if (!gameObject)
        {
            Log.Error("GameObject.Find UICanvasMap == NULL");
        }
        else
        {
            gameObject.GetComponent<Canvas>().enabled = false;
            Destroy(gameObject);
            gameObject = null;
        }
        Log.Write("UICanvasMapHideCommand");
    }
}
