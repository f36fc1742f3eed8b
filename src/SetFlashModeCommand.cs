/*
 * Sets the Vuforia torch from the event data, which must be a boxed bool.
 */
using UnityEngine;
using Vuforia;

public class SetFlashModeCommand : BaseCommand 
{
	private bool isFlashEnable;

	public SetFlashModeCommand(){}

	public override void Execute() 
	{ 
		isFlashEnable = (bool)eventData.data;
		CameraDevice.Instance.SetFlashTorchMode (isFlashEnable);
	}
}
