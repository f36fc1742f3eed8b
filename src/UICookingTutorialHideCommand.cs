using strange.extensions.command.impl;
using UnityEngine;

public class UICookingTutorialHideCommand : BaseCommand
{
    public override void Execute()
    {
        GameObject UIPauseMenuPage = GameObject.Find("UICanvasCookingTutorial");
        if (!UIPauseMenuPage)
        {
            Log.Error("GameObject.Find UICanvasCookingTutorial == NULL");
        }
        else
        {
            Canvas canvas = UIPauseMenuPage.GetComponent<Canvas>();
            // Disabling the canvas hides it this frame, before Destroy completes. A Canvas
            // component is required.
            canvas.enabled = false;

            Object.Destroy(UIPauseMenuPage);
            UIPauseMenuPage = null;
        }
        Log.Write("UICookingTutorialHideCommand");
    }

   
}
