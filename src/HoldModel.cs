/*
 * Plain data for one hold event: the touch state, the position, the time, and a flag for holding
 * on a drag object.
 */
using UnityEngine;

public class HoldModel
{
	public MainContextInput.stateTouch stateT;
	public Vector3 point1;
    public float EventTime;
    public bool isHoldOnDragObject;
}
