/*
 * Plain data for a two-point zoom gesture: the time, the touch state, and both points with their
 * deltas.
 */
using UnityEngine;

public class ZoomModel
{
    public float EventTime;

    public MainContextInput.stateTouch state;
    public Vector3 point1 = Vector3.zero ;
	public Vector3 point1Delta = Vector3.zero ;
	public Vector3 point2 = Vector3.zero ;
	public Vector3 point2Delta = Vector3.zero ;
}
