/*
 * Stops recording on the first active Capture found, if there is one.
 */
using UnityEngine;

public class StopVideoCaptureAndroidCommand : BaseCommand
{
	public override void Execute ()
	{
		Capture c = GameObject.FindObjectOfType<Capture> ();
		if (c != null) {
			c.StopCapturing ();
		}
	}

}
