using Firebase.Analytics;

/// <summary>
/// Sends the analytics events to Firebase.
/// </summary>
public class FireBaseEventTracking : IEventTracking
{
	public void LogEvent(string name)
	{
		FirebaseAnalytics.LogEvent(name);
	}
}
