/*
 * Reuses the test window found by name, or loads and instantiates its prefab from Resources and
 * gives it that name so the next call finds it; the payload dictionary then goes to its
 * TestWindowView.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the test window listing the content names given as payload.
/// </summary>
public class UITestWindowShowCommand : BaseCommand
{
	public override void Execute()
	{
		GameObject go = GameObject.Find(ConstText.UI.UICanvasTestWindow);
		if (!go)
		{
			Object prefab = Resources.Load("Prefabs/UI/UICanvasTestWindow", typeof(GameObject));
			if (!prefab)
			{
				Log.Error("Resources.Load  prefab == NULL");
				return;
			}
			go = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
			go.name = ConstText.UI.UICanvasTestWindow;
		}
		// A payload that is not a string dictionary is passed on as null.
		go.GetComponent<TestWindowView>().ARContentTrackableNameBase = eventData.data as Dictionary<string, string>;
		Log.Write("UICanvasTestWindow End");
	}
}
