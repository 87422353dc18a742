using UnityEngine;

/// <summary>
/// 移动端系统平台
/// </summary>
public enum PlatformType
{
    /// <summary>
    /// Values are not contiguous: 1, 3, 2, 6.
    /// </summary>
    Platform_IOS_jailbreak = 1, //越狱IOS
    Platform_IOS_Official = 3, //官方IOS
    Platform_Anroid = 2,
    Platform_WP = 6,
}
