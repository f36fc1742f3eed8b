/*
 * Logs an event and starts recording on the first active Capture found; without one, nothing
 * happens.
 */
using UnityEngine;

public class StartVideoCaptureAndroidCommand : BaseCommand
{
	public override void Execute ()
	{
		Capture c = GameObject.FindObjectOfType<Capture> ();
		if (c != null) {
			eventTracking.LogEvent ("Shoot_A_Video_Android");
			c.StartCapturing ();
		}
	}
}
