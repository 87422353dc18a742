/// <summary>
/// 平台SDK游戏频道标识
/// </summary>
public enum ChannelType
{
    /// <summary>
    /// 手心官方
    /// </summary>
    Channel_IxteTro_Official = 0,
    /// <summary>
    /// 老虎官方
    /// </summary>
    Channel_Laohu_Official = 1,
    /// <summary>
    /// 老虎越狱
    /// </summary>
    Channel_Laohu_Jailbreak = 2,
    /// <summary>
    /// 同步推越狱
    /// </summary>
    Channel_TongBu_Jailbreak = 3,
    /// <summary>
    /// 百度越狱
    /// </summary>
    Channel_Baidu_Jailbreak = 4,
    /// <summary>
    /// PP助手越狱
    /// </summary>
    Channel_PP_Jailbreak = 5,
    /// <summary>
    /// 德加越狱
    /// </summary>
    Channel_DJ_Jailbreak = 6,
    /// <summary>
    /// 快用越狱
    /// </summary>
    Channel_Kuaiyong_Jailbreak = 7,
    /// <summary>
    /// 鑫元越狱
    /// </summary>
    Channel_XY_Jailbreak = 8,
    /// <summary>
    /// 爱思助手越狱
    /// </summary>
    Channel_iTools_Jailbreak = 9,
    /// <summary>
    /// 爱思助手越狱官方
    /// </summary>
    Channel_AS_Jailbreak = 10,
    /// <summary>
    /// 海马越狱
    /// </summary>
    Channel_Haima_Jailbreak = 11,
    /// <summary>
    /// iapple越狱
    /// </summary>
    Channel_iApple_Jailbreak = 12,


    /// <summary>
    /// EFUN 海外IOS渠道
    /// </summary>
    Channel_eFun_iOS = 13,
    /// <summary>
    /// VTC
    /// </summary>
    Channel_VTC_iOS = 14,
    /// <summary>
    /// VTC Heros
    /// </summary>
    Channel_VTC_Heros_iOS = 15,
    /// <summary>
    /// BaPlay 台湾IOS渠道
    /// </summary>
    Channel_BaPlay_iOS = 16,
    /// <summary>
    /// UC平台
    /// </summary>
    Android_UC = 17,
    /// <summary>
    /// Android channels without summaries keep fixed values; renumbering changes the channel
    /// identifier sent to SDKs.
    /// </summary>
    Android_360 = 18,
    Android_Dangle = 19,
    Android_Baidu = 20,
    Android_Xiaomi = 21,
    /// <summary>
    /// Android Oppo平台
    /// </summary>
    Android_Oppo = 22,
    /// <summary>
    /// Android Laohu平台
    /// </summary>
    Android_Laohu = 23,
    Android_Wandoujia = 24,
    /// <summary>
    /// 安智平台
    /// </summary>
    Android_Anzhi = 25,
    /// <summary>
    /// Values are contiguous from 0 to 42; new channels take 43 onward.
    /// </summary>
    Android_Tencent = 26,
    Android_37Wan = 27,
    /// <summary>
    /// 应用汇平台
    /// </summary>
    Android_YingYongHui = 28,
    Android_MuZhiWan = 29,
    Android_PPS = 30,
    Android_JinLi = 31,
    Android_YaoWan = 32,
    /// <summary>
    /// 着魔玩平台
    /// </summary>
    Android_ZHZW = 33,
    /// <summary>
    /// 异玩平台
    /// </summary>
    Android_YiWan = 34,
    /// <summary>
    /// 酷派平台
    /// </summary>
    Android_KuPai = 35,
    /// <summary>
    /// 4399平台
    /// </summary>
    Android_StarGame = 36,
    /// <summary>
    /// 机锋平台
    /// </summary>
    Android_JiFeng = 37,
    /// <summary>
    /// EFUN 海外安卓原生
    /// </summary>
    Android_Efun = 38,
    /// <summary>
    /// VTC 海外安卓原生
    /// </summary>
    Android_Vtc = 39,
    /// <summary>
    /// VTC Heros 海外安卓原生
    /// </summary>
    Android_Vtc_Heros = 40,
    /// <summary>
    /// BaPlay 台湾安卓原生
    /// </summary>
    Android_BaPlay_Google = 41,
    /// <summary>
    /// 华硕 台湾安卓原生
    /// </summary>
    Android_BaPlay_Asus = 42,
    Channel_MIRALIO_iOS = 43,
    Channel_MIRALIO_Heros_iOS = 44,
    Channel_ralviLor_iOS = 45,
    Android_Miralio = 46,
    Android_Miralio_Heros = 47,
    Android_Ralvilor = 48,
}
