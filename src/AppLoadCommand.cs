using UnityEngine;

/// <summary>
/// Startup entry: keeps the screen awake, asks for the server time, then starts the normal flow.
/// </summary>
public class AppLoadCommand : BaseCommand 
{
	public static bool isNormalStart = true;
	public AppLoadCommand() { }

	public override void Execute()
	{
		// The screen never dims while the camera is scanning for markers.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		dispatcher.Dispatch(EventGlobal.E_ServerTime);
		dispatcher.Dispatch(EventGlobal.E_NormalStart);
	}
}
