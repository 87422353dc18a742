using System.Collections.Generic;
using ixteTro;

/// <summary>
/// One general the player owns: its table entry, level, quality, stars, place in the battle team,
/// worn equipment and retainers.
/// </summary>
public class GeneralInfo
{
    public long _gID;                                   // 武将唯一ID
    public int _baseGeneralID;                          // 武将表ID
    public WSGeneralInfo _baseGeneralInfo;              // 武将表数据
    public GeneralType _generalType = GeneralType.GENERAL_TYPE_YONG;   // 职业，决定推荐装备
    public OfficerQualityLevel _rankLevel = OfficerQualityLevel.NORMAL; // 品质等级
    public int _star;                                   // 星级
    public int _level = 1;                              // 等级
    public GeneralPosition _position = GeneralPosition.IDLE;            // 上阵位置，IDLE为未上阵
    public Dictionary<WSEquipType, int> _equipItemIds = new Dictionary<WSEquipType, int>();   // 各部位所穿装备的道具ID
    public Dictionary<WSEquipType, int> _equipLevels = new Dictionary<WSEquipType, int>();    // 各部位装备的强化等级
    public Dictionary<RetainerType, long> _accompanyIds = new Dictionary<RetainerType, long>(); // 各随军位上的武将ID

    public int Lv
    {
        get { return _level; }
    }

    /// <summary>
    /// The active skill at this general's quality level; null without a table entry.
    /// </summary>
    public WSSkillInfo ActiveSkill
    {
        get
        {
            if (_baseGeneralInfo == null)
            {
                return null;
            }
            return Game.getGame()._wsSkillInfoContainer.GetPrototype(_baseGeneralInfo._activeSkill, _rankLevel);
        }
    }
}
