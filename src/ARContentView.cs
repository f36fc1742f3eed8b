/*
 * Positions and manipulates the AR content that sits under this object's transform, driven by
 * tracking and touch events from the dispatcher. LoadView finds the WorldCenter and ARCamera
 * objects, removes extra ARContentRoot objects and subscribes the handlers, and it has to run
 * before Update reaches any placement branch, because those branches read WorldCenter or camera.
 * The tracking handlers only flip the _imageTarget and _groundPlane flags and reset the content,
 * while Swipe and Zoom store the latest input models. Update reads all of this every frame and
 * picks one of three placements: image target first, then ground plane, then a fallback in front
 * of the camera.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;

public class ARContentView : BaseView
{
    /// <summary>
    /// Target that the root eases toward in both tracking modes; LoadView finds it by name.
    /// </summary>
    GameObject WorldCenter;
    GameObject camera;
    GameObject content;

    /// <summary>
    /// Latest input models received from the dispatcher; Update reads their state and points every
    /// frame rather than when an event arrives.
    /// </summary>
    SwipeModel swipe;
    ZoomModel zoom;

    bool _groundPlane = false;
    bool _vumark = false;
    bool _imageTarget = false;
    /// <summary>
    /// Accumulated yaw in degrees applied to the content; nothing here clamps it, so repeated
    /// swipes keep adding up.
    /// </summary>
    float currentRotAngle;
    float currentFingerDistance;
    /// <summary>
    /// Finger distance at the previous zoom step; each step's scale change is measured against it,
    /// and it is then replaced by the current distance.
    /// </summary>
    float origFingerDistance;
    float scaleK;
    /// <summary>
    /// Multiplied by Time.deltaTime to get the per-frame lerp factor; at 60 fps, 0.0167 × 32 ≈
    /// 0.53, so about half the remaining gap closes each frame.
    /// </summary>
    public float larp = 32.0f;

    public Vector2 RoatAngeltMinMax = new Vector2(-90.0f, 90.0f);
    /// <summary>
    /// Distance along the camera's forward vector at which the fallback placement puts the root.
    /// </summary>
    float rayDistance = 2.7f;
    bool _magnet = true;

    public void LoadView()
    {
        WorldCenter = GameObject.Find("WorldCenter");
        camera = GameObject.Find("ARCamera");

        // Leaves one ARContentRoot in the scene before this view starts listening.
        CheckDublicates();

        dispatcher.AddListener(EventGlobal.E_VumarkFound, TurnVuMarkOn);
        dispatcher.AddListener(EventGlobal.E_VumarkLost, TurnVuMarkOff);

        dispatcher.AddListener(EventGlobal.E_ARMarkerFound, TurnImageTargetOn);
        dispatcher.AddListener(EventGlobal.E_ARMarkerLost, TurnImageTargetOff);

        dispatcher.AddListener(EventGlobal.E_GroundPlaneOn, TurnGroundPlaneOn);
        dispatcher.AddListener(EventGlobal.E_GroundPlaneOff, TurnGroundPlaneOff);

        dispatcher.AddListener(EventGlobal.E_Swipe, Swipe);
        dispatcher.AddListener(EventGlobal.E_Zoom, Zoom); // zoom

        Log.Write("Init ARContentView");

    }

    /// <summary>
    /// Must remove exactly the handler pairs that LoadView added, or the dispatcher would keep
    /// calling into this view after removal.
    /// </summary>
    public void RemoveView()
    {

        dispatcher.RemoveListener(EventGlobal.E_VumarkFound, TurnVuMarkOn);
        dispatcher.RemoveListener(EventGlobal.E_VumarkLost, TurnVuMarkOff);

        dispatcher.RemoveListener(EventGlobal.E_ARMarkerFound, TurnImageTargetOn);
        dispatcher.RemoveListener(EventGlobal.E_ARMarkerLost, TurnImageTargetOff);

        dispatcher.RemoveListener(EventGlobal.E_GroundPlaneOn, TurnGroundPlaneOn);
        dispatcher.RemoveListener(EventGlobal.E_GroundPlaneOff, TurnGroundPlaneOff);

        dispatcher.RemoveListener(EventGlobal.E_Swipe, Swipe); // swipe
        dispatcher.RemoveListener(EventGlobal.E_Zoom, Zoom); // zoom


        Log.Write("Remove ARContentView");

    }

    void Update()
    {
        // The content is taken lazily as the first child, so a child added after LoadView is still
        // picked up; until one exists, Update does nothing.
        if (content == null)
        {
            if (gameObject.transform.childCount > 0)
            {
                content = gameObject.transform.GetChild(0).transform.gameObject;
            }
        }

        if (content != null)
        {

            // Image-target tracking wins over ground plane when both flags are set;
            // TurnImageTargetOn also clears the ground-plane flag.
            if (_imageTarget)
            {
                // Clamped for Lerp: a frame of 1/32 s or longer snaps straight to WorldCenter, and
                // a negative product becomes 0.01.
                float calculatedLarp = Time.deltaTime * larp;
                if (calculatedLarp > 1) calculatedLarp = 1;
                if (calculatedLarp < 0) calculatedLarp = 0.01f;


                gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, WorldCenter.transform.position, calculatedLarp);
                gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, WorldCenter.transform.rotation, calculatedLarp);
            }
            else if (_groundPlane)
            {
                float calculatedLarp = Time.deltaTime * larp;
                if (calculatedLarp > 1) calculatedLarp = 1;
                if (calculatedLarp < 0) calculatedLarp = 0.01f;
                if (zoom != null)
                {
                    // STZoomStart records the starting finger distance; later STZoom frames apply
                    // changes relative to it.
                    if (zoom.state == MainContextInput.stateTouch.STZoomStart)
                    {
                        origFingerDistance = Vector3.Distance(zoom.point1, zoom.point2);
                    }
                    else if (zoom.state == MainContextInput.stateTouch.STZoom)
                    {
                        currentFingerDistance = Vector3.Distance(zoom.point1, zoom.point2);
                        if (origFingerDistance != currentFingerDistance)
                        {
                            // Example: the fingers move from 200 to 300 units apart, so scaleK =
                            // 100 × 0.001 = 0.1, which is added to each axis.
                            scaleK = (currentFingerDistance - origFingerDistance) * 0.001f;
                            // The step is applied only if the new x scale stays within [0.1, 10];
                            // a rejected step still moves the baseline below, so no pending change
                            // builds up.
                            if (content.transform.localScale.x + scaleK >= 0.1f)
                            {
                                if (content.transform.localScale.x + scaleK <= 10f)
                                {
                                    content.transform.localScale = new Vector3(content.transform.localScale.x + scaleK, content.transform.localScale.y + scaleK, content.transform.localScale.z + scaleK);
                                }
                            }

                            origFingerDistance = currentFingerDistance;
                        }
                    }
                }
                if (swipe != null)
                {
                    //swipe rotation of content
                    if (swipe.state == MainContextInput.stateTouch.STSwipe)
                    {
                        // The drag is divided by 1% of the screen width: on a 1080-pixel screen, a
                        // 54-pixel rightward delta changes the angle by −5 degrees.
                        currentRotAngle = currentRotAngle - swipe.point1Delta.x * (1 / (Screen.width * 0.01f));
                    }
                    // Applied every frame once a swipe model exists, so the stored angle holds
                    // between gestures.
                    content.transform.localRotation = Quaternion.Euler(0, currentRotAngle, 0);
                }


                gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, WorldCenter.transform.position, calculatedLarp);
                gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, WorldCenter.transform.rotation, calculatedLarp);
            }
            else
            {

                gameObject.transform.position = new Vector3(0, 0, 2.7f);

                // Fallback with no tracking: the root sits rayDistance units ahead of the camera,
                // the content is recentred, and the camera is turned to face the root.
                gameObject.transform.position = camera.transform.position + (camera.transform.forward * rayDistance);

                content.transform.localPosition = Vector3.zero;
                camera.transform.LookAt(gameObject.transform);

                // Overrides the root's local rotation with a fixed 35-degree tilt about x; the
                // swipe then turns only the content's yaw.
                gameObject.transform.localRotation = Quaternion.Euler(-35, 0, 0);

                if (swipe != null)
                {
                    //swipe rotation of content
                    if (swipe.state == MainContextInput.stateTouch.STSwipe)
                    {
                        currentRotAngle = currentRotAngle - swipe.point1Delta.x * (1 / (Screen.width * 0.01f));
                    }
                    content.transform.localRotation = Quaternion.Euler(0, currentRotAngle, 0);

                }

                // Same pinch rule and scale limits as in the ground-plane branch.
                if (zoom != null)
                {
                    if (zoom.state == MainContextInput.stateTouch.STZoomStart)
                    {
                        origFingerDistance = Vector3.Distance(zoom.point1, zoom.point2);
                    }
                    else if (zoom.state == MainContextInput.stateTouch.STZoom)
                    {
                        currentFingerDistance = Vector3.Distance(zoom.point1, zoom.point2);
                        if (origFingerDistance != currentFingerDistance)
                        {
                            scaleK = (currentFingerDistance - origFingerDistance) * 0.001f;
                            if (content.transform.localScale.x + scaleK >= 0.1f)
                            {
                                if (content.transform.localScale.x + scaleK <= 10f)
                                {
                                    content.transform.localScale = new Vector3(content.transform.localScale.x + scaleK, content.transform.localScale.y + scaleK, content.transform.localScale.z + scaleK);
                                }
                            }

                            origFingerDistance = currentFingerDistance;
                        }
                    }

                }

            }
        }
    }

    void CheckDublicates()
    {
        ARContentRoot[] contentRoots = FindObjectsOfType<ARContentRoot>();
        if (contentRoots.Length > 1)
        {
            // Starts at index 1, so the first element returned survives and every later one has
            // its GameObject destroyed; zero or one root does nothing.
            for (int i = 1; i < contentRoots.Length; i++)
            {
                Destroy(contentRoots[i].gameObject);
            }
        }
    }


    void TurnVuMarkOn()
    {
    }

    void TurnVuMarkOff()
    {
    }

    void TurnGroundPlaneOn()
    {
        _groundPlane = true;
    }

    void TurnGroundPlaneOff()
    {
        _groundPlane = false;
        // Leaving ground plane returns the content to unit scale, discarding any pinch zoom.
        if (content != null)
        {
            content.transform.localScale = Vector3.one;
        }
    }

    void TurnImageTargetOn()
    {
        _imageTarget = true;
        _groundPlane = false;
        // Resets scale and position so the content sits at the root's origin while the root eases
        // toward WorldCenter.
        if (content != null)
        {
            content.transform.localScale = Vector3.one;
            content.transform.position = Vector3.zero;
            content.transform.localPosition = Vector3.zero;
        }
        // Tells other listeners that the mode switched from ground plane to image target.
        dispatcher.Dispatch(EventGlobal.E_UICanvasHUDARButtonChangeGroundPlaneToImageTarget);
    }

    void TurnImageTargetOff()
    {
        _imageTarget = false;
    }


    void Swipe(IEvent data)
    {
        // Stores the payload cast to SwipeModel; Update reads it from the next frame on.
        swipe = (SwipeModel)data.data;
    }

    void Zoom(IEvent data)
    {
        zoom = (ZoomModel)data.data;
    }

}
