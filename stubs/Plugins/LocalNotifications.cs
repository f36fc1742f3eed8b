// Stand-in for the device's local notifications: what is scheduled is logged and kept in Scheduled until CancelAll.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotifications
{
    public static readonly List<(string Title, string Message, double Hours)> Scheduled = new();

    public static void Schedule(string title, string message, double hours)
    {
        Scheduled.Add((title, message, hours));
        Debug.Log($"LocalNotifications.Schedule in {hours:0.##} h: {title}: {message}");
    }

    public static void CancelAll()
    {
        Scheduled.Clear();
        Debug.Log("LocalNotifications.CancelAll");
    }
}
