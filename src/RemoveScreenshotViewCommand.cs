using UnityEngine;

/// <summary>
/// Removes the screenshot view that AddScreenshotViewCommand added.
/// </summary>
public class RemoveScreenshotViewCommand : BaseCommand
{
	public override void Execute()
	{
		GameObject view = GameObject.Find("ScreenShotView");
		if (view == null)
		{
			Log.Error("GameObject.Find ScreenShotView == NULL");
		}
		else
		{
			Object.Destroy(view);
		}
	}
}
