/*
 * Shares the screenshot at ScreenshotModel.PhotoPath through the NativeShare component on the
 * scene object named ShareObject, which must already exist. A missing object or a null path is
 * only logged, and nothing is shared.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class ShareAndroidCommand : BaseCommand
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
            var share = shareObject.GetComponent<NativeShare>();
            if (ScreenshotModel.PhotoPath != null)
            {
                share.Share(string.Empty, ScreenshotModel.PhotoPath,
                    string.Empty, string.Empty);
                // The analytics event is logged only after Share has been called.
                eventTracking.LogEvent("Share_Android");
            }
            else
            {
                Log.Error("ScreenshotModel.photoPath is NULL ShareAndroidCommand");
            }
        }
        Log.Write("ShareAndroidCommand");
    }
}
