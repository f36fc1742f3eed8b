/*
 * Registers itself in Start with the TrackableBehaviour on its own object. On each status change
 * it sets the static marker state of ARMarkerTargetsView, then dispatches found or lost with the
 * trackable as data. The dispatcher has no Inject attribute, so it must be assigned before the
 * first status change.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using Vuforia;

/// <summary>
/// Sits on an image target and turns its tracking state into E_ARMarkerFound / E_ARMarkerLost,
/// with the TrackableBehaviour as data.
/// </summary>
public class StrangeIOCTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    public IEventDispatcher dispatcher { get; set; }

    private TrackableBehaviour trackable;

    private void Start()
    {
        trackable = GetComponent<TrackableBehaviour>();
        trackable.RegisterTrackableEventHandler(this);
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        // DETECTED, TRACKED and EXTENDED_TRACKED count as found; any other status, such as
        // NOT_FOUND, counts as lost.
        bool found = newStatus == TrackableBehaviour.Status.DETECTED
            || newStatus == TrackableBehaviour.Status.TRACKED
            || newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED;
        ARMarkerTargetsView.curentMarkerState = found ? ARMarkerTargetsView.MarkerState.Found : ARMarkerTargetsView.MarkerState.Lost;
        dispatcher.Dispatch(found ? EventGlobal.E_ARMarkerFound : EventGlobal.E_ARMarkerLost, trackable);
    }
}
