using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the next or current fight is: its type and stage, both sides' units and the combo skills
/// each side can use. Game._battleInfo holds it from the formation to the end of the fight.
/// </summary>
public class BattleInfo
{
    public BattleType _type;                        // 战斗类型
    public int _stageId;                            // 关卡ID
    public ixteTro.StageType _stageType = ixteTro.StageType.commonStage;   // 普通/精英关卡
    public int _battleSceneId;                      // 战斗场景ID
    public bool _isLeft;                            // 己方在左侧
    public float _timeLimit;                        // 战斗时限（秒）
    public long _selfRoleId;                        // 己方玩家ID
    public long _enemyRoleId;                       // 敌方玩家ID，打电脑为0
    public int _fiefId;                             // 封地ID
    public long _fiefTargetID;                      // 抢夺封地的对方玩家ID
    public int _attackRank;                         // 竞技场挑战的名次

    public List<BattleUnitInfo> _selfUnitList = new List<BattleUnitInfo>();
    public List<BattleUnitInfo> _enemyUnitList = new List<BattleUnitInfo>();
    public List<WSComboSkillInfo> _myComboSkillList = new List<WSComboSkillInfo>();
    public List<WSComboSkillInfo> _enemyComboSkillList = new List<WSComboSkillInfo>();

    /// <summary>
    /// Our side as the player's battle team stands, in team order along the front row (the arena
    /// and the ladder start without a start reply carrying our units).
    /// </summary>
    public void SetSelfTeam()
    {
        _selfRoleId = Game.getGame()._playerInfo._roleId;
        _selfUnitList.Clear();
        foreach (GeneralInfo info in Game.getGame()._playerInfo.CurBattleGeneralList())
        {
            AddUnit(_selfUnitList, info._gID, info._baseGeneralID, info._level, info._rankLevel, BattleGeneralType.BATTLE_GENERAL_SELF);
        }
    }

    /// <summary>
    /// A unit known by its general, level and quality only, next on its side's front row; the
    /// enemy's face ours. Its other figures come with the server's pushes during the fight.
    /// </summary>
    public void AddUnit(List<BattleUnitInfo> side, long id, int dataId, int level, ixteTro.OfficerQualityLevel qLevel, BattleGeneralType type)
    {
        BattleUnitInfo unit = new BattleUnitInfo();
        unit._gGeneralId = id;
        unit._dataId = dataId;
        unit._level = level;
        unit._qLevel = qLevel;
        unit._gType = type;
        unit._rotate = type == BattleGeneralType.BATTLE_GENERAL_SELF ? 0 : 180;
        unit._formation = new BattleFormation(side.Count, 0);
        side.Add(unit);
    }

    /// <summary>
    /// Our combos: every combo whose generals are all among our units.
    /// </summary>
    public void InitMyComboSkill()
    {
        FillComboSkills(_selfUnitList, _myComboSkillList);
    }

    public void InitEnemyComboSkill()
    {
        FillComboSkills(_enemyUnitList, _enemyComboSkillList);
    }

    public WSComboSkillInfo FindSelfComboSkill(int id)
    {
        return FindComboSkill(_myComboSkillList, id);
    }

    public WSComboSkillInfo FindEnemyComboSkill(int id)
    {
        return FindComboSkill(_enemyComboSkillList, id);
    }

    private static WSComboSkillInfo FindComboSkill(List<WSComboSkillInfo> list, int id)
    {
        foreach (WSComboSkillInfo info in list)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }

    private static void FillComboSkills(List<BattleUnitInfo> units, List<WSComboSkillInfo> combos)
    {
        combos.Clear();
        HashSet<int> generalIds = new HashSet<int>();
        foreach (BattleUnitInfo unit in units)
        {
            generalIds.Add(unit._dataId);
        }
        foreach (WSComboSkillInfo info in Game.getGame()._wsComboSkillContainer._prototypeList)
        {
            if (info._generalIds == null || info._generalIds.Length == 0)
            {
                continue;
            }
            bool all = true;
            foreach (int gId in info._generalIds)
            {
                if (!generalIds.Contains(gId))
                {
                    all = false;
                    break;
                }
            }
            if (all)
            {
                combos.Add(info);
            }
        }
    }
}
