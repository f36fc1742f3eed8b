/*
 * Removes the settings canvas. Its Canvas is disabled for an immediate hide, then the object is
 * destroyed at frame end; if it is absent, only an error is logged.
 */
using UnityEngine;

public class UICanvasSettingsHideCommand : BaseCommand
{
    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasSettings");
        if (!gameObject)
        {
            Log.Error("GameObject.Find UICanvasSettings == NULL");
        }
        else
        {
            gameObject.GetComponent<Canvas>().enabled = false;
            Destroy(gameObject);
            gameObject = null;
        }
        Log.Write("UICanvasSettingsHideCommand");
    }
}
