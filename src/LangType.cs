using UnityEngine;

/// <summary>
/// 用于定义游戏中的语言
/// </summary>
public enum LangType 
{
    /// <summary>
    /// Language index starts at 0.
    /// </summary>
    Lang_zhCN = 0, // 简体中文
    Lang_zhTW = 1, // 繁体中文
    Lang_en = 2, // 英文
}
