/*
 * Toggles the Vuforia camera: from front it switches to back, and from any other direction it
 * switches to front.
 */
using UnityEngine;
using Vuforia;

public class SwitchCameraCommand : BaseCommand 
{
	public SwitchCameraCommand(){}

	public override void Execute() 
	{
		if(CameraDevice.Instance.GetCameraDirection()==CameraDevice.CameraDirection.CAMERA_FRONT)
		{
			SwitchCameraDirection (CameraDevice.CameraDirection.CAMERA_BACK);
		}
		else 
		{
			SwitchCameraDirection (CameraDevice.CameraDirection.CAMERA_FRONT);
		}
	}

	public void SwitchCameraDirection(CameraDevice.CameraDirection cameraDirection)
	{
		// The direction is passed to Init, so the camera is stopped and deinitialized before it
		// and started again only after the background config is set; the front camera gets a
		// mirrored video background.
		CameraDevice.Instance.Stop();
		CameraDevice.Instance.Deinit();
		CameraDevice.Instance.Init(cameraDirection);

		VuforiaRenderer.VideoBGCfgData config = VuforiaRenderer.Instance.GetVideoBackgroundConfig ();
		config.reflection = cameraDirection == CameraDevice.CameraDirection.CAMERA_FRONT ? VuforiaRenderer.VideoBackgroundReflection.ON : VuforiaRenderer.VideoBackgroundReflection.OFF;
		VuforiaRenderer.Instance.SetVideoBackgroundConfig (config);

		CameraDevice.Instance.Start();
	}
}
