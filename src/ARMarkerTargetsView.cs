using Vuforia;
using UnityEngine;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class ARMarkerTargetsView : BaseView
{
    public enum MarkerState { None, Found, Lost }

    [HideInInspector]
    public static MarkerState curentMarkerState = MarkerState.None;

    private bool moveCamera = false;



    public void LoadView()
    {
        ImageTargetBehaviour[] markers = FindObjectsOfType<ImageTargetBehaviour>();

        foreach (ImageTargetBehaviour marker in markers)
        {
            if (marker != null && marker.gameObject != null)
            {
                marker.gameObject.transform.parent = this.gameObject.transform;
                marker.gameObject.name = marker.TrackableName;
                if (marker.TrackableName != "emulator_ground_plane")
                {
                    StrangeIOCTrackableEventHandler trackableEventHandler = marker.gameObject.GetComponent<StrangeIOCTrackableEventHandler>();

                    if (trackableEventHandler == null)
                    {
                        trackableEventHandler = marker.gameObject.AddComponent<StrangeIOCTrackableEventHandler>();
                        trackableEventHandler.dispatcher = dispatcher;
                    }
                }
            }
        }
    }

    public void RemoveView()
    {
    }

    public void MoveCamera()
    {
        moveCamera = true;
    }
}
