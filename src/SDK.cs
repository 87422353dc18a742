using System;

/// <summary>
/// Stand-in for the platform SDK: local notifications are only logged (none is ever shown).
/// </summary>
public static class SDK
{
    public static void AddLocalNotification(string name, string message, DateTime time)
    {
        Debuger.Log("Local notification " + name + " at " + time + ": " + message);
    }

    public static void RemoveLocalNotification(string name)
    {
        Debuger.Log("Local notifications removed: " + name);
    }
}
