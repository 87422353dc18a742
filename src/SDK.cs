using System;
using System.Collections.Generic;

/// <summary>
/// Stand-in for the platform SDK: local notifications are only recorded (none is ever shown).
/// </summary>
public static class SDK
{
    public class LocalNotification
    {
        public string _name;
        public string _message;
        public DateTime _time;
    }

    public static List<LocalNotification> _notifications = new List<LocalNotification>();

    public static void AddLocalNotification(string name, string message, DateTime time)
    {
        LocalNotification n = new LocalNotification();
        n._name = name;
        n._message = message;
        n._time = time;
        _notifications.Add(n);
        Debuger.Log("Local notification " + name + " at " + time + ": " + message);
    }

    /// <summary>
    /// Removes every notification registered under that name.
    /// </summary>
    public static void RemoveLocalNotification(string name)
    {
        _notifications.RemoveAll(n => n._name == name);
    }
}
