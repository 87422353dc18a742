using UnityEngine;

public enum SDKInfoType
{
    /// <summary>
    /// Keys for reading SDK settings, 0 to 3.
    /// </summary>
    ConfigFile = 0, //SDK配置文件的所在相对路径
    ChannelCode = 1, //渠道代码
    ChannelAppId = 2, //渠道应用包的唯一标识
    BundleIdentifier = 3, //渠道游戏客户端的唯一标识
}
