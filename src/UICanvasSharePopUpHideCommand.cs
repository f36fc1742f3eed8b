/*
 * Closes the share pop-up by disabling its Canvas, which hides it at once, then destroying the
 * object, which Unity finishes at frame end; if the object is absent, this is logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasSharePopUpHideCommand : BaseCommand
{
    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasSharePopUp");
        if (!gameObject)
        {
            Log.Error("GameObject.Find UICanvasSharePopUp == NULL");
        }
        else
        {
            gameObject.GetComponent<Canvas>().enabled = false;
            Destroy(gameObject);
            gameObject = null;
        }
        Log.Write("UICanvasSharePopUpHideCommand");
    }
}
