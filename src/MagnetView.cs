using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Holds the first child of ARContent in front of the camera, turned by one-finger swipes and moved
/// nearer or farther by two-finger pinch.
/// </summary>
public class MagnetView : BaseView
{
    public enum MagnetTargetState { None, Rotating, Zooming }

    private GameObject arContent, magnetHolder;

    /// <summary>
    /// Distance from the camera to the holder; Update clamps it to mindist..maxdist, so 2.7 sits
    /// between 1 and 5.
    /// </summary>
    public float curentRotAngle, rayDistance = 2.7f;
    private float mindist = 1f; //min distance for holder
    private float maxdist = 5f;//max distance for holder 

    private GameObject aRCamera;
    private Vector3 targetpos = Vector3.zero;


    public float maxRotationAngle = 45.0f;
    public float rotMultiplyer = 1f;
    /// <summary>
    /// Tilt applied to the holder each frame so the content leans toward the floor.
    /// </summary>
    public float XRotation = -35f;

    public float multiplier = 0.1f;

    /// <summary>
    /// True only between a successful GetARContent and PutPrefabOnMarker; Update does nothing while
    /// it is false.
    /// </summary>
    private bool magnitOn;
    private float lastDistance; //for zooming

    private Transform[] holderTransforms;

    public MagnetTargetState curState;

    private Vector2 _beginTouchPosition    = Vector2.zero;
    private Vector2 _prevFrameTouchPosition= Vector2.zero;
    private Vector2 _deltaTouch            = Vector2.zero;
    private Vector2 _endTouchPosition      = Vector2.zero;

    public void LoadView()
    {
        dispatcher.AddListener(EventGlobal.E_ClearMagnetObj, OnClearmagnet);                                            // Listener to clear Magnet

        dispatcher.AddListener(EventGlobal.E_MagnetEnable, GetARContent);                                               // Listener Activate Magnet
        dispatcher.AddListener(EventGlobal.E_MagnetDissable, PutPrefabOnMarker);                                        // Listener Dissable Magnet

        magnitOn = false;
        aRCamera = GameObject.Find("ARCamera");
        magnetHolder = GameObject.Find("magnetHolder");
    }

    public void RemoveView()
    {
        dispatcher.RemoveListener(EventGlobal.E_ClearMagnetObj, OnClearmagnet);                                         // Listener to clear Magnet

        dispatcher.RemoveListener(EventGlobal.E_MagnetEnable, GetARContent);                                            // Listener Activate Magnet
        dispatcher.RemoveListener(EventGlobal.E_MagnetDissable, PutPrefabOnMarker);                                     // Listener Dissable Magnet
    }

    //Magnet Activation
    private void GetARContent()
    {
        arContent = GameObject.Find("ARContent");                                                                       // Get Content for Magnet

        if(arContent != null && arContent.transform.childCount > 0)                                                     // If exist ARContent and it`s content
        {
            // arContent is overwritten with the child, so from here on it refers to the held
            // object, not the ARContent root.
            arContent = arContent.transform.GetChild(0).gameObject;                                                     // Take First child of AR Content
            // Reparenting keeps the world transform; the z set below is then overridden each frame
            // by Update.
            arContent.transform.parent = GameObject.Find("magnetHolder").transform;                                     // Set Content for Magnet Holder
            arContent.transform.position = new Vector3(arContent.transform.position.x,                                  
                                                       arContent.transform.position.y, mindist);                        // Put Content at min distance
            magnitOn = true;
        }
    }
     
    // Magnet Dissable
    private void PutPrefabOnMarker()
    {
        // If nothing was picked up, this does nothing, so a disable without an earlier enable is
        // harmless.
        if (arContent != null && magnitOn)                                                                              // If Magnet active
        {
            // This assumes an ARContent object is still in the scene; Find returns null otherwise.
            arContent.transform.parent = GameObject.Find("ARContent").transform;                                       // Set Content for ARContent
            arContent.transform.localPosition = Vector3.zero;                                                           // Default position for ARContent
            arContent.transform.localRotation = Quaternion.identity;                                                    // Default Rotation for ARContent
            // Clearing the reference stops Update and LateUpdate from acting on the object once it
            // is back on the marker.
            arContent = null;                                                                                           // Remove Magnet Holder activation
            magnitOn = false;
        }
    }

    
    public void OnClearmagnet(IEvent data)
    {
        ClearMagnet();
    }    

    void Update()
    {
        if (arContent != null && magnitOn)                                                                              // If Magnet active
        {
            // Clamped here as well as in OnDoubleSwipe because rayDistance is public and can be
            // set from outside.
            rayDistance = Mathf.Clamp(rayDistance, mindist, maxdist);                                                   // Clamp distance for Magnet Holder
            // Places the holder on the camera's forward ray, e.g. 2.7 units ahead of the camera.
            magnetHolder.transform.position = aRCamera.transform.position + aRCamera.transform.forward * rayDistance;  // Modify Holder position - position of AR Camera + forward of AR Camera * distance;
            arContent.transform.position = Vector3.zero;                                                                // ARCONTENT position to default
            // GetComponentsInChildren includes the holder itself at index 0, so the first child is
            // at index 1.
            holderTransforms = magnetHolder.GetComponentsInChildren<Transform>();                                       // Get all children of magnet holder
            if (magnetHolder != null && holderTransforms != null && holderTransforms.Length>1)  
            {
                if (arContent != null)                                                                                  // If Content exist
                {
                    // Re-reads the held object from the holder each frame, so arContent follows
                    // whatever its first child is now.
                    arContent = holderTransforms[1].gameObject;                                                         // set it as a destination object
                }
                
                aRCamera.transform.LookAt(magnetHolder.transform);                                                      // Look from camera to Holder
                // The tilt is reapplied every frame; any rotation set elsewhere on the holder is
                // lost.
                magnetHolder.transform.localRotation = Quaternion.Euler(XRotation, 0, 0);                               // Rotate Holder to the floor by default
                // Only the Y angle comes from touch, within plus or minus maxRotationAngle.
                arContent.transform.localRotation = Quaternion.Euler(0, curentRotAngle, 0);                             // Rotate by Y axis by Player touches
                arContent.transform.localPosition = Vector3.zero;                                                       // set content to default transform position
            }            
        }        
    }
    
    
    private void ClearMagnet()                                                                                          // Clear Magnet Method
    {
        // Index 1 is the holder's first descendant, since index 0 is the holder itself.
        if (magnetHolder != null && magnetHolder.transform.childCount > 0)                                              // If Magnet Holder exist and it`s content
        {
            holderTransforms = magnetHolder.GetComponentsInChildren<Transform>();                                       // Get all children of Holder
            if (holderTransforms != null && holderTransforms.Length > 1)
            {
                Destroy(holderTransforms[1].gameObject);                                                                // Destroy first child of holder
            }
        }
        // Must match the initial value so a new object starts at the same distance.
        rayDistance = 2.7f;                                                                                             //Reset Distance
        targetpos = Vector3.zero;                                                                                       // Set target pos to default
        curentRotAngle = 0;                                                                                             // Reset rotation angle
        holderTransforms = null;                                                                                        // Reset TRANSFORMS Links
        lastDistance = 0;                                                                                               // Reset for Input touch
        //Reset for Input touch
        _beginTouchPosition     = Vector2.zero;
        _prevFrameTouchPosition = Vector2.zero;
        _deltaTouch             = Vector2.zero;
        _endTouchPosition       = Vector2.zero;

        arContent = null;                                                                                               // Set null Ar Content

        curState = MagnetTargetState.None;                                                                              //reset magnet state
        // Clearing the shared static marker state keeps the marker view from acting on a removed
        // object.
        ARMarkerTargetsView.curentMarkerState = ARMarkerTargetsView.MarkerState.None;                                   //reset Marker state
    }

    private void LateUpdate()
    {
        if (arContent != null)                                                                                          // If Content exist in Magnet
        {
            // A single finger is ignored while zooming, so lifting one finger of a pinch does not
            // start a rotation.
            if (Input.touchCount == 1 && curState != MagnetTargetState.Zooming)                                         // If only one Touch and we don`t zooming
            {
                if (Input.touches[0].phase == TouchPhase.Began)                                                         // Player touch started
                {
                    curState = MagnetTargetState.Rotating;                                                              // Set Curret state to Rotation
                    OnTouchBegin(Input.touches[0].position);                                                            // Started Touching
                }
                if (curState == MagnetTargetState.Rotating && (Input.touches[0].phase == TouchPhase.Moved ||           // Check player`s touch
                    Input.touches[0].phase == TouchPhase.Stationary))
                {
                    OnTouch(Input.touches[0].position);                                                                 // Rotating
                }
                if (Input.touches[0].phase == TouchPhase.Ended ||                                                       // Check player`s touch ending
                    Input.touches[0].phase == TouchPhase.Canceled)
                {
                    OnTouchEnd(Input.touches[0].position);                                                              // Touch Ended
                    curState = MagnetTargetState.None;                                                                  // Reset Curret State
                }
            }                                                                                                           //Else if two touches
            else if (Input.touchCount == 2)
            {
                // A pinch can start when either finger lands; the current spacing becomes the
                // baseline so the first move gives no jump.
                if (Input.touches[0].phase == TouchPhase.Began || Input.touches[1].phase == TouchPhase.Began)           // Player touch start on ont axis
                {
                    curState = MagnetTargetState.Zooming;                                                               // Set Curret State to zooming
                    lastDistance = Vector2.Distance(Input.touches[0].position, Input.touches[1].position);              //Measure distance from first touch to second and set it to last distance 
                }
                if (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary ||    // Players touch is on move state
                    Input.touches[1].phase == TouchPhase.Moved || Input.touches[1].phase == TouchPhase.Stationary)
                {

                    OnDoubleSwipe(Input.touches[0].position, Input.touches[1].position);                                // Set aspect Zoom motion  
                }
                // Ending either finger ends the zoom and clears the baseline.
                if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled ||      // Players touch are ended
                    Input.touches[1].phase == TouchPhase.Ended || Input.touches[1].phase == TouchPhase.Canceled)
                {
                    lastDistance = 0;                                                                                   // Reset Last Distance between touches
                    curState = MagnetTargetState.None;                                                                  // Reset zoom state
                }
            }
        }
    }


    private void OnTouchBegin(Vector2 position)                                                                         //Rotation touch started
    {
        _beginTouchPosition     = position;
        _prevFrameTouchPosition = position;                                                                             // set player`s position for rotation
    }

   
    private void OnTouch(Vector2 position)                                                                              // While player is in rotation
    {
        _deltaTouch = (_prevFrameTouchPosition - position);                                                             // Delta Touch from touch to touch
        Vector2 moveDelta = (position - _prevFrameTouchPosition);                                                       // Delta move for normalizing 
        // Only mostly horizontal swipes rotate; vertical motion is ignored.
        if(Mathf.Abs(moveDelta.x)>Mathf.Abs(moveDelta.y))                                                               // Normalize Axis which player uses
        {
            // The delta is divided by one percent of the screen width, e.g. a 108 px swipe on a
            // 1080 px screen turns 10 degrees with multiplier 1; swiping right lowers the angle.
            curentRotAngle = Mathf.Clamp(curentRotAngle + _deltaTouch.x * rotMultiplyer /
                                              (Screen.width * 0.01f),
                                              -maxRotationAngle, maxRotationAngle);                                     // Set aspect rotation motion
        }
            
        _prevFrameTouchPosition = position;
    }
    
    
    private void OnTouchEnd(Vector2 position)                                                                           //End Touch
    {
        _endTouchPosition = position;
        
    }

    private void OnDoubleSwipe(Vector2 pos1, Vector2 pos2)
    {
        // Skips the update when the spacing has not changed, which also skips stationary fingers.
        if (Vector2.Distance(pos1, pos2) != lastDistance)
        {
            // Fingers moving apart shrink the distance and bring the object closer; e.g. spreading
            // 108 px on a 1080 px screen with multiplier 0.1 moves it 1 unit nearer.
            rayDistance = Mathf.Clamp(                                                                                 // Set aspect Zoom motion
                                rayDistance + multiplier * 
                                (lastDistance - Vector2.Distance(pos1, pos2)) / (Screen.width*0.01f),
                                                            mindist, maxdist);
            lastDistance = Mathf.Abs(Vector2.Distance(pos1, pos2));                                                     // Changing last distance
        }
    }
}
