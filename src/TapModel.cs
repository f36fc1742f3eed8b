/*
 * Plain data for one tap: the touch state, the position, the tap counters and a drag-object flag.
 */
using UnityEngine;

public class TapModel
{
	public MainContextInput.stateTouch stateT;
	public Vector3 point1 ;
	public int tapCount;
	public int tapGlobalCount;
    public bool isTapOnDragObject;
}
