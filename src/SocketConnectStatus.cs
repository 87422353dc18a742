/// <summary>
/// 这个枚举是Socket 状态定义
/// </summary>
public enum SocketConnectStatus
{
    /// <summary>
    /// 默认状态， 表示对象被初始化的时候，还没有进行初始化
    /// </summary>
    SOCKET_CONNECT_NULL = 0,
    /// <summary>
    /// Socket 连接正在进行中
    /// </summary>
    SOCKET_CONNECT_ING = 1,
    /// <summary>
    /// Socket 连接成功
    /// </summary>
    SOCKET_CONNECT_SUCCESS = 2,
    /// <summary>
    /// Socket 连接失败
    /// </summary>
    SOCKET_CONNECT_FAIL = 3,
}
