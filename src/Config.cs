/// <summary>
/// 客户端常量配置，Game._config 持有一份
/// </summary>
public class Config
{
    /// <summary>
    /// The default of 8 gives each side 4 columns.
    /// </summary>
    public int _battleFormationMaxX = 8;            // 布阵格子的列数（双方各一半）
    public int _defenseAttackTalentId = 0;          // 物理防御天赋ID，带额外特效
    public int _defenseMagicTalentId = 0;           // 法术防御天赋ID，带额外特效
    /// <summary>
    /// Used only for debugging and off by default.
    /// </summary>
    public bool SHOW_GENERAL_RADIUS = false;        // 调试：显示武将攻击/搜索半径
    public int autoFightOpenLevel = 10;             // 自动战斗开放等级
    public int WipeItemId = 0;                      // 扫荡卷道具ID
    public float _RPGPlayerMoveSpeed = 8f;          // 主城角色移动速度
    public float GameUpdateTime = 1f;               // 主城定时刷新间隔（秒）
    public string _guideFirstTalk = "主公，欢迎来到三国的世界！";   // 新手第一句引导
    public string _guideFirstTalkSound = string.Empty;              // 新手第一句引导语音
    /// <summary>
    /// These four strings hold times as "HH:mm" and mark two windows a day, by default 12:00 to
    /// 14:00 and 20:00 to 22:00.
    /// </summary>
    public string _skyLadderOpenTimeNoon = "12:00";     // 天梯中午开启
    public string _skyLadderCloseTimeNoon = "14:00";    // 天梯中午关闭
    public string _skyLadderOpenTimeNight = "20:00";    // 天梯晚上开启
    public string _skyLadderCloseTimeNight = "22:00";   // 天梯晚上关闭
    /// <summary>
    /// With these defaults, pike formations open ten levels before cavalry formations (level 20
    /// against level 30).
    /// </summary>
    public int _advancePikeOpenLevel = 20;          // 枪兵进阶阵型开放等级
    public int _advanceCavalryOpenLevel = 30;       // 骑兵进阶阵型开放等级
    public int _generalComposeChipNum = 10;         // 合成一个新武将所需碎片数
}
