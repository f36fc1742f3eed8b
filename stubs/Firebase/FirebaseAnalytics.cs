// Stand-in for Firebase (Firebase, Firebase.Analytics): LogEvent logs the event.
using UnityEngine;

namespace Firebase
{
    public sealed class FirebaseApp { }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) => Debug.Log("FirebaseAnalytics.LogEvent " + name);
    }
}
