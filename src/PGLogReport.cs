/// <summary>
/// 运行日志上报：没有上报服务，写进本地日志
/// </summary>
public class PGLogReport
{
    private static PGLogReport _instance;

    /// <summary>
    /// Created on first read and reused after that.
    /// </summary>
    public static PGLogReport Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PGLogReport();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Logs through Debuger with a prefix; for example, "ok" is logged as "[report] ok".
    /// </summary>
    public void Log(string message)
    {
        Debuger.Log("[report] " + message);
    }
}
