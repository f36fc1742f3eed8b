/*
 * Activates a data set that holds VuMark trackables, unless an active data set already holds one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vuforia;

public class VuMarkEnableCommand : BaseCommand
{
	public override void Execute ()
	{
		IEnumerable<DataSet> dataSets = TrackerManager.Instance.GetTracker<ObjectTracker> ().GetDataSets ();
		ObjectTracker objecttracker = TrackerManager.Instance.GetTracker<ObjectTracker> ();
		foreach (DataSet ds in dataSets) {
			foreach (Trackable trackable in ds.GetTrackables()) {
				if (trackable.GetType ().Name.Contains ("VuMark")) {
					IEnumerable<DataSet> activeDataSets = objecttracker.GetActiveDataSets ();
					foreach (DataSet activeDataSet in activeDataSets) {
						foreach (Trackable activeTrackable in activeDataSet.GetTrackables()) {
							Debug.Log (activeTrackable.GetType ().Name);
							if (activeTrackable.GetType ().Name.Contains ("VuMark")) {
								// Returning ends the whole command, so once any active set holds a
								// VuMark trackable, nothing more is activated.
								return;
							}
						}
					}
					Debug.Log ("ACTIVATE!!!!");
					// If this activation succeeds, the next VuMark trackable checked finds it
					// active and the command returns.
					objecttracker.ActivateDataSet (ds);
				}
			} 
		}
	}
}
