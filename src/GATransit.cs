/// <summary>
/// 统计打点的中转：没有统计服务，只把事件写进日志
/// </summary>
public static class GATransit
{
    public static void SetUserInfo(string userId, string userName, int level, string serverName)
    {
        Debuger.Log("GA user: " + userId + " " + userName + " lv" + level + " @" + serverName);
    }

    /// <summary>
    /// Only logs the level name; nothing is sent anywhere.
    /// </summary>
    public static void StartLevel(string level)
    {
        Debuger.Log("GA start level: " + level);
    }
}
