/// <summary>
/// 本地客户端开关
/// </summary>
public class LCClientConfig
{
    public class ClientConfig
    {
        /// <summary>
        /// Both switches are off unless something sets them.
        /// </summary>
        public bool _showPing = false;          // 战斗中显示延迟
        public bool _isAppleCheck = false;      // 苹果审核版本（隐藏部分功能）
    }

    private static LCClientConfig _instance;

    /// <summary>
    /// Built on first read and then shared, so a switch set through Instance._clientConfig is seen
    /// by every later reader.
    /// </summary>
    public static LCClientConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LCClientConfig();
            }
            return _instance;
        }
    }

    public ClientConfig _clientConfig = new ClientConfig();
}
