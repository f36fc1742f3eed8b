/*
 * Closes the rate pop-up. Its Canvas is disabled so it vanishes this frame, then the object is
 * destroyed, which Unity completes at frame end.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasRatePopUpHideCommand : BaseCommand
{
    public override void Execute()
    {
        var gameObject = GameObject.Find("UICanvasRatePopUp");
        if (!gameObject)
        {
            Log.Error("GameObject.Find UICanvasRatePopUp == NULL");
        }
        else
        {
            gameObject.GetComponent<Canvas>().enabled = false;
            Destroy(gameObject);
            gameObject = null;
        }
        Log.Write("UICanvasRatePopUpHideCommand");
    }
}
