/*
 * Loads the AR prefab for a detected VuMark. The mark's instance id maps to a Resources path, a
 * coroutine loads the prefab asynchronously, and the prefab is instantiated under an ARContent
 * object parented to ARCamera. Static fields keep the target and content names across command
 * instances, so each run compares against the name from the previous run. E_StartLoadARcontent is
 * dispatched before loading, and E_EndLoadARcontent after the instance is placed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vuforia;


public class LoadARContentCommand : BaseCommand
{
    /// <summary>
    /// Rebuilt from scratch on every call to getARContentName.
    /// </summary>
    public Dictionary<string, string> ARContentTrackableNameBase = new Dictionary<string, string>();
    static public VuMarkTarget ARVumarkTarget;
    static public string ARContentName = string.Empty;
    /// <summary>
    /// Holds the content name from the previous run; when the name changes, unused assets are
    /// unloaded.
    /// </summary>
    static private string ARContentNameOld = string.Empty;
    
    /// <summary>
    /// Starts true, so Execute returns at once until other code sets it to false.
    /// </summary>
    static public bool blockLoadcontent = true;

    public LoadARContentCommand()
	{
	}

    public string getARContentName (string TrackableName)
    {
        ARContentTrackableNameBase = new Dictionary<string, string>();

        // Any id other than "37" is missing from the dictionary, and the indexer then throws
        // KeyNotFoundException.
        ARContentTrackableNameBase.Add("37", "ZalvolioTest");

        // For id "37" this gives "Prefabs/ARContent/ZalvolioTest".
        return "Prefabs/ARContent/" + ARContentTrackableNameBase[TrackableName];
    }
    public override void Execute()
	{
        if (blockLoadcontent)
        {
            return;
        }
        // A direct cast: a payload of another type throws, while null passes through to the else
        // branch.
        ARVumarkTarget = (VuMarkTarget)eventData.data;

		if (ARVumarkTarget != null)
		{
            ARContentName = getARContentName(ARVumarkTarget.InstanceId.ToString());
            Log.Write("ARContentName:" + ARContentName);

            if ( ARContentNameOld != ARContentName )
            {
                Resources.UnloadUnusedAssets();
            }
            ARContentNameOld = ARContentName;

            dispatcher.Dispatch(EventGlobal.E_StartLoadARcontent);

            // Executer runs the coroutine, so Execute logs its end before the asset has finished
            // loading.
            Executer.Execute(loadFromResourcesFolder(ARContentName));
        }        
        else
        {
            Log.Error("ARMarkerTargets ERROR");
        }
        Log.Write("LoadARContentCommand End");
    }

    IEnumerator loadFromResourcesFolder(string ARContentName)
    {
        ResourceRequest loadAsync = Resources.LoadAsync(ARContentName, typeof(GameObject));

        // Polls once per frame until loading completes, logging the progress.
        while (!loadAsync.isDone)
        {
            Debug.Log("Load Progress: " + loadAsync.progress);
            yield return null;
        }

        GameObject prefab = loadAsync.asset as GameObject;
        if (prefab == null)
        {
            Log.Error("Resources.Load  prefab == NULL");
        }
        else
        {
            // Make sure only 1 ARContent is present
            ARContentRoot[] contentRoots = Object.FindObjectsOfType<ARContentRoot>();
            // With more than one root, every one of them is destroyed and none is kept.
            // DestroyImmediate removes them at once, before the camera search below runs.
            if (contentRoots.Length > 1)
            {
                for (int i = 0; i < contentRoots.Length; i++)
                {
                    Object.DestroyImmediate(contentRoots[i].gameObject);
                }
            }

            // Only direct children of ARCamera named ARContent count, and ARCamera must exist
            // because its transform is read directly.
            GameObject ARcam = GameObject.Find("ARCamera");
            GameObject ARcontentRoot = null;
            foreach (Transform t in ARcam.transform)
            {
                if (t.gameObject.name == "ARContent")
                {
                    ARcontentRoot = t.gameObject;
                }
            }

            GameObject ARcontent = null;
            if (ARcontentRoot == null)
            {
                // A new root gets the ARContentRoot component, so the duplicate check above finds
                // it on later loads.
                ARcontent = new GameObject();
                ARcontent.name = "ARContent";
                ARcontent.AddComponent<ARContentRoot>();
                ARcontent.transform.parent = ARcam.transform;
            }
            else
            {
                ARcontent = ARcontentRoot;
            }

            if (ARcontent != null)
            {
                // The instance is placed at the world origin with the root's rotation, then given
                // unit local scale and named after its resource path.
                GameObject instance = Object.Instantiate(prefab, Vector3.zero, ARcontent.transform.rotation, ARcontent.transform);
                instance.transform.localScale = Vector3.one;
                instance.name = ARContentName;

                dispatcher.Dispatch(EventGlobal.E_EndLoadARcontent);
            }
        }
    }
}
