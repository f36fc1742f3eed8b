using Vuforia;
using UnityEngine;
using UnityEngine.Networking;
using strange.extensions.mediation.impl;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class GroundPlaneView : BaseView
{
    enum PlaneMode { GROUND, MIDAIR }

    public PlaneFinderBehaviour m_PlaneFinder;                              // Reference to PlaneFinder Behaviour (to get the anchor)
    PositionalDeviceTracker positionalDeviceTracker;                        // Reference to PositionalDeviceTracker (to reset floor)
    ContentPositioningBehaviour contentPositioningBehaviour;                // Set content positioning behaviour (to disable anchor tracking)

    GameObject m_PlaneAnchor, m_PlaneAugmentation;                          // Anchor for the Ground Plane content
    AnchorBehaviour[] anchorBehaviours;                                     // Reference to cloned AnchorBehaviours
    StateManager stateManager;                                              // Reference to StateManager (to get hit test results)
    Camera mainCamera;                                                      // Reference to the ARCamera
    PlaneMode planeMode = PlaneMode.GROUND;                                 // Current augmentation mode
    float AutomaticHitTestFrameCount = 0;                                   // Time of the latest automatic hit test

    //Raycast
    int layer_mask; //physics layer mask to give for raycast test
    HitTestResult hitTest = null; //store hit test result

    /// <summary>
    /// Mediator function hook up for this page here
    /// </summary>
    public void LoadView()
    {
        DeviceTrackerARController.Instance.RegisterTrackerStartedCallback(OnTrackerStarted);                                // Hook up tracker started callback
        DeviceTrackerARController.Instance.RegisterDevicePoseStatusChangedCallback(OnDevicePoseStatusChanged);              // Hook up pose tracking/limited callback
        stateManager = TrackerManager.Instance.GetStateManager();                                                           // Get reference to state manager
        mainCamera = GameObject.Find("ARCamera").GetComponent<Camera>();                                                    // Get reference to camera
        dispatcher.AddListener(EventGlobal.E_GroundPlaneOn, GroundPlaneAnchor);                                             // Hooking Dispatcher
        layer_mask = LayerMask.GetMask("GroundPlane");                                                                      // Get Ground Plane layer

        if(!dispatcher.HasListener(EventGlobal.E_VFClearARContent, ResetAnchor))
        {
            dispatcher.AddListener(EventGlobal.E_VFClearARContent, ResetAnchor);
        }
        
    }

    /// <summary>
    /// Mediator function remove setup for this page here
    /// </summary>
    public void RemoveView()
    {
        DeviceTrackerARController.Instance.UnregisterTrackerStartedCallback(OnTrackerStarted);
        DeviceTrackerARController.Instance.UnregisterDevicePoseStatusChangedCallback(OnDevicePoseStatusChanged);
        dispatcher.RemoveListener(EventGlobal.E_GroundPlaneOn, GroundPlaneAnchor);

        if(dispatcher.HasListener(EventGlobal.E_VFClearARContent, ResetAnchor))
        {
            dispatcher.RemoveListener(EventGlobal.E_VFClearARContent, ResetAnchor);
        }
    }

    // Destroy current Anchors
    private void DestroyAnchors()
    {
        GameObject anchors = GameObject.Find("PlaneAnchor");
        if (anchors != null)
        {
            Object.Destroy(anchors);
        }
    }

    // Simple utility function to rotate an augmentation to face the camera
    private void RotateTowardCamera(GameObject augmentation)
    {
        Vector3 lookAtPosition = mainCamera.transform.position - augmentation.transform.position;           // Vector from Augmentation to Camera
        lookAtPosition.y = 0;                                                                               // Keep the vector parallel to the floor

        Quaternion rotation = Quaternion.LookRotation(lookAtPosition);                                      // Quaternion that rotates avatar toward camera
        augmentation.transform.rotation = new Quaternion(0, rotation.y, 0, rotation.w);                     // Flatten the rotation parallel to the floor
    }

    // Hit Test result delegate for automatic hit testing (PlaneExtractionBehaviour)
    public void HandleAutomaticHitTest(HitTestResult result)
    {
        AutomaticHitTestFrameCount = Time.time;                                         // Save frame of latest automatic hit test
        dispatcher.Dispatch(EventGlobal.E_GroundPlaneFoundFloor, Time.time);            // Send event floor found
        hitTest = result;                                                               // Store hitTest result from Callback
    }

    //Create Ray - Only to Test
    void OnDrawGizmos()
    {
        if (mainCamera == null)
        {
            return;
        }
        Gizmos.DrawRay(mainCamera.transform.position, mainCamera.transform.forward);
    }

    //Anchors handling
    private void GroundPlaneAnchor()
    {
        //Getting Hit Test Result
        GameObject arContent = GameObject.Find("ARContent");

        Debug.Log("HandleInteractiveHitTest() called.");

        if (hitTest == null || arContent == null)
        {
            Debug.Log("Invalid hit test result!");
            return;
        }
        
        DestroyAnchors();                                                               // Destroy current Anchors

        switch (planeMode)                                                              // What mode are we running in?
        {
            case PlaneMode.GROUND:                                                       // Ground mode: anchor is attached at the ground position for PlaneAugmentation
                if (positionalDeviceTracker != null && positionalDeviceTracker.IsActive) // Only if positionalDeviceTracker is active
                {
                    contentPositioningBehaviour = m_PlaneFinder.GetComponent<ContentPositioningBehaviour>(); // Get content positioning behaviour
                    contentPositioningBehaviour.PositionContentAtPlaneAnchor(hitTest);  // Create a new anchor at the hitTest position/rotation and parent plane augmentation to it                   
                }

                if(arContent.transform.childCount > 0)
                {
                    Debug.Log("Setting Plane Augmentation to Active");
                    m_PlaneAugmentation = arContent.transform.GetChild(0).gameObject;
                }
                
                if (m_PlaneAugmentation != null)                                        // Move and rotate augmentation to the latest anchor
                {
                    Debug.Log("Positioning Plane Augmentation at: " + hitTest.Position);
                    m_PlaneAugmentation.PositionAt(hitTest.Position);                   // Put PlaneAugmentation in position
                    RotateTowardCamera(m_PlaneAugmentation);                            // Rotate toward camera

                    m_PlaneAugmentation.transform.localPosition = m_PlaneAugmentation.transform.parent.InverseTransformPoint(hitTest.Position);
                }
                break;
            default:
                Debug.LogError("Invalid Ground Plane state: " + planeMode);
                break;
        }
    }

    // Reset Ground Plane
    public void Reset()
    {
        Debug.Log("Reset() called.");
        if (m_PlaneAugmentation != null)                                                // Move augmentation back to reset scene
        {
            m_PlaneAugmentation.transform.position = Vector3.zero;                      // Unity scene might not be reset while augmentatino is parented to anchor
            m_PlaneAugmentation.transform.localEulerAngles = Vector3.zero;              // So move it back to the origin before parenting it to the first new anchor
            m_PlaneAugmentation = null;                                                 // Reset reference
        }
    }

    // Hook for the OnTrackerStarted callback
    private void OnTrackerStarted()
    {
        Debug.Log("OnTrackerStarted() called.");
        positionalDeviceTracker = TrackerManager.Instance.GetTracker<PositionalDeviceTracker>(); // Get reference to PositionalDeviceTracker
    }

    // Hook for the OnDevicePoseStatusChanged callback
    private void OnDevicePoseStatusChanged(TrackableBehaviour.Status status)
    {
        Debug.Log(status);
    }

    private void ResetAnchor()
    {
        contentPositioningBehaviour = null;
    }
}
