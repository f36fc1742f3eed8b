using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vuforia;

/// <summary>
/// Deactivates every data set that holds at least one trackable whose type name contains "VuMark".
/// </summary>
public class VuMarkDisableCommand : BaseCommand
{
	public override void Execute ()
	{
		Log.Write ("VuMarkDisableCommand");
		IEnumerable<DataSet> activeDataSets = TrackerManager.Instance.GetTracker<ObjectTracker> ().GetDataSets ();
		foreach (DataSet ds in activeDataSets) {
			foreach (Trackable tracker in ds.GetTrackables()) {
				if (tracker.GetType ().Name.Contains ("VuMark")) {
					// Can run several times for the same data set, once for each matching
					// trackable in it.
					TrackerManager.Instance.GetTracker<ObjectTracker> ().DeactivateDataSet (ds);
				}
			}
		}
	}
}
