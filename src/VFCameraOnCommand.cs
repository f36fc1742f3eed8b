/*
 * Starts the Vuforia camera device, the counterpart of VFCameraOffCommand.
 */
using Vuforia;

public class VFCameraOnCommand : BaseCommand 
{
	public VFCameraOnCommand(){}

	public override void Execute() 
	{ 
		CameraDevice.Instance.Start();
	}
}
