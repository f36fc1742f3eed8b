/*
 * Deactivates, on the Vuforia object tracker, each data set holding a trackable whose runtime type
 * name contains VuMark.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vuforia;

public class VuMarkDisableCommand : BaseCommand
{
	public override void Execute ()
	{
		Log.Write ("VuMarkDisableCommand");
		IEnumerable<DataSet> dataSets = TrackerManager.Instance.GetTracker<ObjectTracker> ().GetDataSets ();
		foreach (DataSet ds in dataSets) {
			foreach (Trackable trackable in ds.GetTrackables()) {
				// Matching is done on the type name text, so any type whose name includes VuMark
				// qualifies.
				if (trackable.GetType ().Name.Contains ("VuMark")) {
					TrackerManager.Instance.GetTracker<ObjectTracker> ().DeactivateDataSet (ds);
				}
			}
		}
	}
}
