/*
 * Destroys the loading screen object after disabling its Canvas, since Destroy is deferred to the
 * end of the frame. Unused assets are released whether or not the screen was found.
 */
using UnityEngine;

public class UICanvasLoadingScreenHideCommand : BaseCommand
{
    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasLoadingScreen");
        if (!gameObject)
        {
           Log.Error("GameObject.Find UICanvasLoadingScreen == NULL");
        }
        else
        {
            gameObject.GetComponent<Canvas>().enabled = false;
            Destroy(gameObject);
            gameObject = null;
            Resources.UnloadUnusedAssets();
        }
        Resources.UnloadUnusedAssets();
        Log.Write("UICanvasLoadingScreenHideCommand");
    }
}
