/*
 * Destroys the scene object named ShareObject, or logs an error when none is found; the completion
 * message is written on both paths.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class DeleteShareObjectCommand : BaseCommand
{
    public override void Execute()
    {
        var shareObject = GameObject.Find("ShareObject");
        if (shareObject != null)
        {
            Destroy(shareObject);
        }
        else
        {
            Log.Error("GameObject.Find Share == NULL");
        }
        Log.Write("DeleteShareObjectCommand");
    }
}
