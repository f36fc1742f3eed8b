/*
 * Shares the screenshot at ScreenshotModel.PhotoPath through the Diffusion component on the scene
 * object named ShareObject. A missing object or a null path only logs an error, and the analytics
 * event fires only after Share.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class ShareIOSCommand : BaseCommand
{
    public override void Execute()
    {
        var shareObject = GameObject.Find("ShareObject");
        if (!shareObject)
        {
            Log.Error("GameObject.Find ShareObject == NULL");
        }
        else
        {
            var share = shareObject.GetComponent<Diffusion>();
            if (ScreenshotModel.PhotoPath != null)
            {
                share.Share(string.Empty, ScreenshotModel.PhotoPath);
                eventTracking.LogEvent("Share_IOS");
            }
            else
            {
                Log.Error("ScreenshotModel.photoPath is NULL ShareIOSCommand");
            }
        }
        Log.Write("ShareIOSCommand");
    }
}
