/*
 * Restarts the loaded AR content by deactivating the first child of ARContent, waiting one frame
 * in a coroutine, and activating it again. Nothing happens when no content is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vuforia;

public class ReplayARContentCommand: BaseCommand
{
    public ReplayARContentCommand()
    {
    }

    public override void Execute()
    {
        GameObject ARcontentRoot = GameObject.Find("ARContent");
        if (ARcontentRoot != null && ARcontentRoot.transform.childCount > 0)
        {
            Executer.Execute(WaitFrame(ARcontentRoot.transform.GetChild(0).gameObject));
        }
    }
    IEnumerator WaitFrame(GameObject gameObject)
    {
        gameObject.SetActive(false);
        // Yielding null resumes on the next frame, so the object stays inactive for a full frame
        // between its OnDisable and OnEnable.
        yield return null;
        gameObject.SetActive(true);
    }
}
