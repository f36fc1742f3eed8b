using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vuforia;

/// <summary>
/// Activates the first data set holding a VuMark trackable, unless an active set already holds one.
/// </summary>
public class VuMarkEnableCommand : BaseCommand
{
	public override void Execute ()
	{
		IEnumerable<DataSet> activeDataSets = TrackerManager.Instance.GetTracker<ObjectTracker> ().GetDataSets ();
		ObjectTracker objecttracker = TrackerManager.Instance.GetTracker<ObjectTracker> ();
		foreach (DataSet ds in activeDataSets) {
			foreach (Trackable tracker in ds.GetTrackables()) {
				if (tracker.GetType ().Name.Contains ("VuMark")) {
					IEnumerable<DataSet> activeDataSets2 = objecttracker.GetActiveDataSets ();
					foreach (DataSet ds2 in activeDataSets2) {
						foreach (Trackable tr in ds2.GetTrackables()) {
							Debug.Log (tr.GetType ().Name);
							if (tr.GetType ().Name.Contains ("VuMark")) {
								// Leaves the whole command as soon as any active set already has a
								// VuMark, which keeps two VuMark sets from being active at once.
								return;
							}
						}
					}
					Debug.Log ("ACTIVATE!!!!");
					objecttracker.ActivateDataSet (ds);
				}
			} 
		}
	}
}
