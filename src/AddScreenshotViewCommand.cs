using UnityEngine;

/// <summary>
/// Adds the screenshot view once; it runs on every HUD show, so an existing one is kept.
/// </summary>
public class AddScreenshotViewCommand : BaseCommand
{
	public override void Execute()
	{
		if (GameObject.Find("ScreenShotView"))
		{
			return;
		}
		Object prefab = Resources.Load("Prefabs/Vuforia/ScreenShotView", typeof(GameObject));
		if (!prefab)
		{
			Log.Error("Resources.Load  prefab == NULL");
		}
		else
		{
			(Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject).name = "ScreenShotView";
		}
	}
}
