/*
 * Plain data for one drag event: the touch state, the position, the movement delta and the event
 * time.
 */
using UnityEngine;
using Zenject;

public class DragModel
{
	public MainContextInput.stateTouch stateT;
	public Vector3 point1 ;
	public Vector3 point1Delta;
	
	public float EventTime ;
}
