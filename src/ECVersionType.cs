using UnityEngine;

public enum ECVersionType
{
    /// <summary>
    /// Outer and inner network builds, each with a test variant.
    /// </summary>
    E_VERSION_TYPE_OUT = 0,         //外网
    E_VERSION_TYPE_OUT_TEST = 1,    //外网测试
    E_VERSION_TYPE_IN = 2,          //内网
    E_VERSION_TYPE_IN_TEST = 3,     //内网测试
}
