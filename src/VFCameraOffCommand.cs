/*
 * Stops the Vuforia camera device; VFCameraOnCommand starts it again.
 */
using Vuforia;

public class VFCameraOffCommand : BaseCommand
{
	public VFCameraOffCommand(){}

	public override void Execute() 
	{ 
		CameraDevice.Instance.Stop();
	}
}
