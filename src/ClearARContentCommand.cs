/*
 * Tears down AR content. It unloads the VuMark asset bundle, destroys the loaded content under the
 * camera and clears the model's current and last VuMark targets. It then hides the plane preview
 * silhouette, stops both trackers and removes the plane anchor. Finally it dispatches events that
 * clear magnet objects and turn the ground plane off.
 */
using UnityEngine;
using Vuforia;

public class ClearARContentCommand : BaseCommand
{
    public ClearARContentCommand()
	{
	}

    [Inject]
    public VumarkModel vumarkModel { get; set; }

	public override void Execute()
	{     
        if (vumarkModel.assetBundle != null)
        {
            // Unload(false) frees the bundle but keeps assets already loaded from it.
            // UnloadUnusedAssets then frees those that are no longer referenced.
            vumarkModel.assetBundle.Unload(false);
            vumarkModel.assetBundle = null;
            Resources.UnloadUnusedAssets();
        }

        GameObject ARcam = GameObject.Find("ARCamera");
        GameObject ARcontentRoot = null;
        // ARContent is looked up only among the direct children of ARCamera, and if several match,
        // the last one wins. ARCamera must exist, because its transform is read directly.
        foreach (Transform t in ARcam.transform)
        {
            if (t.gameObject.name == "ARContent")
            {
                ARcontentRoot = t.gameObject;
            }
        }
        if (ARcontentRoot != null && ARcontentRoot.transform.childCount > 0)
        {
            // Only the first child is destroyed. The ARContent root stays so the next load can
            // reuse it.
            Object.Destroy(ARcontentRoot.transform.GetChild(0).gameObject);
        }
        vumarkModel.CurrentVuMarkTarget = null;
        vumarkModel.LastVuMarkTarget = null;

        SmartTerrain terrainTracker = TrackerManager.Instance.GetTracker<SmartTerrain>();

        if (terrainTracker != null && terrainTracker.IsActive)
        {            
			GameObject PlaneFinderGameObject = GameObject.Find("Plane Finder");
			// The childCount > 1 check keeps GetChild(1) from going out of range.
			if (PlaneFinderGameObject != null && PlaneFinderGameObject.transform.childCount > 1)
			{
				// Child 1 is the preview marker that we have to hide
				GameObject PlaneIndicator = PlaneFinderGameObject.transform.GetChild(1).gameObject;

				// The preview is hidden only while the terrain tracker is active, just before that
				// tracker is stopped.
				if (PlaneIndicator != null && PlaneIndicator.transform.childCount > 0)
				{
					GameObject PlanePreview = PlaneIndicator.transform.GetChild(0).gameObject;

					if (PlanePreview != null)
					{
						// We deactivate the preview silhouette
						MeshRenderer PlanePreviewRenderer = PlanePreview.GetComponent<MeshRenderer>();

						if (PlanePreviewRenderer != null)
						{
							PlanePreviewRenderer.enabled = false;
						}
					}
				}
			}

			terrainTracker.Stop();
        }

		PositionalDeviceTracker deviceTracker = TrackerManager.Instance.GetTracker<PositionalDeviceTracker>();

		if (deviceTracker != null && deviceTracker.IsActive)
		{
			deviceTracker.Stop();
		}

		GameObject PlaneAnchorGameObject = GameObject.Find("PlaneAnchor");
		if (PlaneAnchorGameObject != null)
		{
			Object.Destroy(PlaneAnchorGameObject);
		}

        dispatcher.Dispatch(EventGlobal.E_ClearMagnetObj);
        dispatcher.Dispatch(EventGlobal.E_GroundPlaneOff);
        Log.Write("ClearARContentCommand End");
	}
}
