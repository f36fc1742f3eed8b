// Stand-in for Firebase (Firebase, Firebase.Analytics): LogEvent logs the event and keeps its name in Events.
using System.Collections.Generic;
using UnityEngine;

namespace Firebase
{
    public sealed class FirebaseApp { }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static readonly List<string> Events = new();

        public static void LogEvent(string name)
        {
            Events.Add(name);
            Debug.Log("FirebaseAnalytics.LogEvent " + name);
        }
    }
}
