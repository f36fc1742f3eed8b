/*
 * Reads input every frame and dispatches it on the main context. Escape becomes E_AppBackButton.
 * Exactly one touch becomes E_Swipe with a new SwipeModel, and exactly two touches become E_Zoom
 * with a new ZoomModel holding both positions and deltas. Frames with no touches, or with three or
 * more, dispatch no touch event. Each model is stamped with Time.time.
 */
using UnityEngine;

/// <summary>
/// Turns the touches into E_Swipe (one finger, SwipeModel) and E_Zoom (two fingers, ZoomModel),
/// and the back key into E_AppBackButton.
/// </summary>
public class MainContextInput : MonoBehaviour
{
	public enum stateTouch
	{
		STSwipe,
		STSwipeEnd,
		STZoomStart,
		STZoom,
		STZoomEnd
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			MainContextView.DispatchStrangeEvent(EventGlobal.E_AppBackButton);
		}
		Touch[] touches = Input.touches;
		if (touches.Length == 1)
		{
			SwipeModel swipe = new SwipeModel();
			swipe.EventTime = Time.time;
			// A swipe has no start state: a touch in Began reports STSwipe, just as one that moves
			// does.
			swipe.state = Ends(touches[0]) ? stateTouch.STSwipeEnd : stateTouch.STSwipe;
			swipe.point1 = touches[0].position;
			swipe.point1Delta = touches[0].deltaPosition;
			MainContextView.DispatchStrangeEvent(EventGlobal.E_Swipe, swipe);
		}
		else if (touches.Length == 2)
		{
			ZoomModel zoom = new ZoomModel();
			zoom.EventTime = Time.time;
			// A Began on either finger takes precedence over an end, so a finger landing while the
			// other lifts reports STZoomStart.
			zoom.state = touches[0].phase == TouchPhase.Began || touches[1].phase == TouchPhase.Began ? stateTouch.STZoomStart
				: Ends(touches[0]) || Ends(touches[1]) ? stateTouch.STZoomEnd : stateTouch.STZoom;
			zoom.point1 = touches[0].position;
			zoom.point1Delta = touches[0].deltaPosition;
			zoom.point2 = touches[1].position;
			zoom.point2Delta = touches[1].deltaPosition;
			MainContextView.DispatchStrangeEvent(EventGlobal.E_Zoom, zoom);
		}
	}

	private static bool Ends(Touch touch)
	{
		return touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
	}
}
