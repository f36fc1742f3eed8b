using Firebase.Analytics;

public class FireBaseEventTracking : IEventTracking
{
	public void LogEvent(string name)
	{
		FirebaseAnalytics.LogEvent(name);
	}
}
