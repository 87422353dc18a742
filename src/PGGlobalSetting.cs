/// <summary>
/// Server-wide settings: end times (server milliseconds) of the double-drop events; 0 or less
/// means no event.
/// </summary>
public class PGGlobalSetting
{
    public long _commDoubleEndTime;         // 普通关卡双倍
    public long _eliteDoubleEndTime;        // 精英关卡双倍
    public long _provingDoubleEndTime;      // 验证副本双倍
    public long _heroDoubleEndTime;         // 英雄副本双倍
    public long _exploreDoubleEndTime;      // 探索双倍
    public long _tacticsDoubleEndTime;      // 兵法副本双倍
}
