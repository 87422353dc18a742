/// <summary>
/// SocketClass 报给监听者的连接变化
/// </summary>
public enum SocketStatus
{
    SOCKET_STATUS_CONNECTED = 1,        // 连接成功
    SOCKET_STATUS_CONNECT_FAIL = 2,     // 连接失败
    SOCKET_STATUS_DISCONNECTED = 3,     // 连接断开（对方关闭或读写出错）
}
