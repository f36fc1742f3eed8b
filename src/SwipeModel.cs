/*
 * Plain data for one swipe: the time, the touch state, the position and the delta.
 */
using UnityEngine;

public class SwipeModel
{
	public float EventTime ;
	public MainContextInput.stateTouch state;
	public Vector3 point1 = Vector3.zero ;
	public Vector3 point1Delta = Vector3.zero ;
}
