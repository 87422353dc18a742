using System;
using System.Collections.Generic;
using ixteTro;

/// <summary>
/// Everything the client knows about the logged-in player: identity, money, generals and bag,
/// stage records, missions, contacts and the state of each feature. Game._playerInfo holds it; the
/// server answers fill it.
/// </summary>
public class PlayerInfo
{
    private const int BattleTeamSize = 5;      // 上阵位 POSITION_1 到 POSITION_5

    // 角色
    public long _roleId;
    public string _nickName = string.Empty;
    public int _level = 1;
    public int _VIP;
    public int _rpgCity;                            // 所在主城ID
    public string _modelPath = string.Empty;        // 主城形象模型
    public OfficerQualityLevel _modelQualityLevel = OfficerQualityLevel.NORMAL;   // 主城形象品质
    public SignDataType _signType = SignDataType.none;                            // 今日签到状态
    private int _iconId;

    // 货币与次数
    public int _diamond;
    public int _hammer;                     // 治世之锤
    public int _equipStone;                 // 强化石
    public int _dailyStrength;              // 体力
    public int _buyCoinCount;               // 今日摇钱次数
    public int _getStrengthCount;           // 今日已领好友体力次数
    public int _contactsMax;                // 每日可领好友体力上限
    public int _publicChatCount;            // 今日已发世界聊天条数

    // 武将与背包
    public List<GeneralInfo> _generalList = new List<GeneralInfo>();
    public List<CItem> _itemList = new List<CItem>();
    public Dictionary<int, int> _commonInstanceList = new Dictionary<int, int>();     // 已通关普通关卡 -> 最好星级
    public Dictionary<int, int> _eliteInstanceList = new Dictionary<int, int>();      // 已通关精英关卡 -> 最好星级

    // 任务、邮件、好友、酒馆
    public CMainMission _mainMissionInfo = new CMainMission();     // 当前主线任务
    public List<COtherMission> _dailyMissionList = new List<COtherMission>();
    public List<COtherMission> _otherMissionList = new List<COtherMission>();
    public List<CMissionBase> _achievementMissionList = new List<CMissionBase>();
    public List<EmailInfo> _mailList = new List<EmailInfo>();
    public List<FriendCardInfo> _contactsWishList = new List<FriendCardInfo>();       // 送我体力的好友
    public List<FriendCardInfo> _contactsRequestList = new List<FriendCardInfo>();    // 加我好友的申请
    public List<PubInfo> _pubInfoList = new List<PubInfo>();
    public List<int> _holyItemIdList = new List<int>();     // 酒馆本期神将道具
    public bool _requestMailListFinished;
    public bool _requestContactsListFinished;
    public bool _requestContactsWishListFinished;
    public bool _requestContactsRequestListFinished;
    public bool _blackBusinessman;                  // 黑市商人在
    public bool _blackBusinessmanJustAppear;        // 黑市商人刚出现，待提示

    // 各功能
    public PGGroup _group = new PGGroup();
    public PGGuideManage _guideManage = new PGGuideManage();
    public PGActivityManage _activityInfo = new PGActivityManage();
    public PGExploreInfo _exploreInfo = new PGExploreInfo();
    public PGJadeInfo _jadeInfo = new PGJadeInfo();
    public PGSkyLadderInfo _skyLadderInfo = new PGSkyLadderInfo();
    public PGWorldMine _worldMine = new PGWorldMine();
    public PGSocietyInfo _societyInfo = new PGSocietyInfo();
    public PGFiefInfo _fiefInfo = new PGFiefInfo();
    public PGTechInfo _tech = new PGTechInfo();
    public PGPyramid _pyramid = new PGPyramid();
    public PGPlayerTitleManage _playerTitleMG = new PGPlayerTitleManage();
    public PGGlobalSetting _globalSetting;          // 未收到前为空
    public RoleCardInfo _arenaFirstPlayerInfo;      // 竞技场第一名

    /// <summary>
    /// Head icon: a general's table id. Setting it also takes that general's model for the town.
    /// </summary>
    public int IconId
    {
        get { return _iconId; }
        set
        {
            _iconId = value;
            WSGeneralInfo info = Game.getGame()._wsGeneralInfoContainer.GetPrototype(value);
            if (info != null)
            {
                _modelPath = info.ModelPath();
            }
        }
    }

    public GeneralInfo GetGeneralWithGID(long gId)
    {
        foreach (GeneralInfo info in _generalList)
        {
            if (info._gID == gId)
            {
                return info;
            }
        }
        return null;
    }

    public GeneralInfo GetGeneralWithPos(GeneralPosition pos)
    {
        foreach (GeneralInfo info in _generalList)
        {
            if (info._position == pos)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// The battle team in position order.
    /// </summary>
    public List<GeneralInfo> CurBattleGeneralList()
    {
        List<GeneralInfo> list = new List<GeneralInfo>();
        foreach (GeneralInfo info in _generalList)
        {
            if (info._position != GeneralPosition.IDLE)
            {
                list.Add(info);
            }
        }
        list.Sort((a, b) => ((int)a._position).CompareTo((int)b._position));
        return list;
    }

    public CItem GetCItemInfoByItemId(int itemId)
    {
        foreach (CItem item in _itemList)
        {
            if (item._itemId == itemId)
            {
                return item;
            }
        }
        return null;
    }

    private int ItemCount(int itemId)
    {
        CItem item = GetCItemInfoByItemId(itemId);
        return item == null ? 0 : item._count;
    }

    public PubInfo GetPubInfo(int id)
    {
        foreach (PubInfo info in _pubInfoList)
        {
            if (info.id == id)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Applies a drop: its items and equips go into the bag. The money in it (diamonds, hammers,
    /// strength) is added only with addMoney; otherwise the server's own money update brings it.
    /// Generals of a drop arrive with the general list, not here.
    /// </summary>
    public void UpdateItemsByDropresult(DropResult dropResult, bool addMoney = false)
    {
        if (dropResult == null)
        {
            return;
        }
        foreach (ItemInfo info in dropResult.itemInfos)
        {
            AddItem(info.itemId, info.count);
        }
        foreach (EquipInfo info in dropResult.equipInfos)
        {
            AddItem(info.itemId, 1);
        }
        if (addMoney)
        {
            _diamond += dropResult.diamond;
            _hammer += dropResult.hammer;
            _dailyStrength += dropResult.dailyStrength;
        }
    }

    private void AddItem(int itemId, int count)
    {
        CItem item = GetCItemInfoByItemId(itemId);
        if (item == null)
        {
            item = new CItem();
            item._itemId = itemId;
            _itemList.Add(item);
        }
        item._count += count;
    }

    /// <summary>
    /// Records a won stage with its best star count so far.
    /// </summary>
    public void UpdateStage(int stageId, StageType stageType, int star)
    {
        Dictionary<int, int> record = stageType == StageType.eliteStage ? _eliteInstanceList : _commonInstanceList;
        int best;
        if (!record.TryGetValue(stageId, out best) || star > best)
        {
            record[stageId] = star;
        }
    }

    /// <summary>
    /// The formation guide shows on a normal stage not yet won, and on a proving stage whose guide
    /// was not yet seen (PGPlayerData KEY_STAGE_PROVING + stage id).
    /// </summary>
    public bool CheckStageFormationGuide(BattleInfo battleInfo)
    {
        if (battleInfo == null)
        {
            return false;
        }
        if (battleInfo._type == BattleType.PVE_PROVING)
        {
            return !PGPlayerData.GetBool(PGPlayerData.KEY_STAGE_PROVING + battleInfo._stageId.ToString());
        }
        return CheckStageDragGuide(battleInfo);
    }

    /// <summary>
    /// The drag guide shows on a normal stage the player has not won yet.
    /// </summary>
    public bool CheckStageDragGuide(BattleInfo battleInfo)
    {
        if (battleInfo == null || battleInfo._type != BattleType.PVE_NORMAL)
        {
            return false;
        }
        Dictionary<int, int> record = battleInfo._stageType == StageType.eliteStage ? _eliteInstanceList : _commonInstanceList;
        return !record.ContainsKey(battleInfo._stageId);
    }

    /// <summary>
    /// Advanced pike and cavalry formations open at the levels in Config; archers have none.
    /// </summary>
    public bool CheckAdvanceArmyOpen(ArmyType type)
    {
        Config config = Game.getGame()._config;
        switch (type)
        {
            case ArmyType.ARMY_TYPE_QIANG:
                return _level >= config._advancePikeOpenLevel;
            case ArmyType.ARMY_TYPE_QI:
                return _level >= config._advanceCavalryOpenLevel;
        }
        return false;
    }

    private bool IsAccompany(long gId)
    {
        foreach (GeneralInfo info in _generalList)
        {
            if (info._accompanyIds.ContainsValue(gId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A general neither in the team nor serving as a retainer.
    /// </summary>
    private bool HasFreeGeneral()
    {
        foreach (GeneralInfo info in _generalList)
        {
            if (info._position == GeneralPosition.IDLE && !IsAccompany(info._gID))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The team has a free place and a free general could take it.
    /// </summary>
    public bool HasNewBattleGeneral()
    {
        return CurBattleGeneralList().Count < BattleTeamSize && HasFreeGeneral();
    }

    /// <summary>
    /// First team general with an open retainer place left empty while a free general exists.
    /// </summary>
    public GeneralInfo CheckNewAccompany()
    {
        if (!HasFreeGeneral())
        {
            return null;
        }
        foreach (GeneralInfo info in CurBattleGeneralList())
        {
            foreach (RetainerType type in Enum.GetValues(typeof(RetainerType)))
            {
                long gId;
                bool filled = info._accompanyIds.TryGetValue(type, out gId) && gId != 0;
                if (!filled && _level >= Game.getGame().GetAccompanyLimitLevel(type))
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// First team general below the player's level.
    /// </summary>
    public GeneralInfo CheckGeneralUpgrade()
    {
        foreach (GeneralInfo info in CurBattleGeneralList())
        {
            if (info.Lv < _level)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// With strengthening stones in hand: first team general wearing an equip below its own level.
    /// </summary>
    public GeneralInfo CheckEquipUpgrade()
    {
        if (_equipStone <= 0)
        {
            return null;
        }
        foreach (GeneralInfo info in CurBattleGeneralList())
        {
            foreach (KeyValuePair<WSEquipType, int> pair in info._equipItemIds)
            {
                int level;
                info._equipLevels.TryGetValue(pair.Key, out level);
                if (pair.Value != 0 && level < info.Lv)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// First team general with an empty, open equip place whose recommended equip is in the bag.
    /// </summary>
    public GeneralInfo CheckBetterEquip()
    {
        foreach (GeneralInfo info in CurBattleGeneralList())
        {
            foreach (WSEquipType type in Enum.GetValues(typeof(WSEquipType)))
            {
                WSEquipInfo recommend = MissingRecommendEquip(info, type);
                if (recommend != null && WornItem(info, type) == 0 && ItemCount(recommend._itemId) > 0)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// First team general whose recommended equip, not worn nor in the bag, can be composed: the
    /// bag holds every chip of it in the number each chip entry asks (_value).
    /// </summary>
    public GeneralInfo CheckRecommendEquipCompose()
    {
        return FindEquipToCompose(true);
    }

    /// <summary>
    /// First team general whose recommended equip, not worn nor in the bag, has some of its chips
    /// in the bag: the compose page is worth a look.
    /// </summary>
    public GeneralInfo NeedEquipComposeGuide()
    {
        return FindEquipToCompose(false);
    }

    private GeneralInfo FindEquipToCompose(bool enoughChips)
    {
        foreach (GeneralInfo info in CurBattleGeneralList())
        {
            foreach (WSEquipType type in Enum.GetValues(typeof(WSEquipType)))
            {
                WSEquipInfo recommend = MissingRecommendEquip(info, type);
                if (recommend == null || ItemCount(recommend._itemId) > 0)
                {
                    continue;
                }
                int chipKinds = 0;
                int chipKindsEnough = 0;
                int chipsHeld = 0;
                foreach (WSEquipChipInfo chip in Game.getGame()._wsEquipChipInfoContainer._prototypeList)
                {
                    if (chip._equipId != recommend._id)
                    {
                        continue;
                    }
                    int count = ItemCount(chip._itemId);
                    chipKinds++;
                    chipsHeld += count;
                    if (count >= chip._value)
                    {
                        chipKindsEnough++;
                    }
                }
                bool found = enoughChips ? chipKinds > 0 && chipKindsEnough == chipKinds : chipsHeld > 0;
                if (found)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The equip recommended for that place when the place is open at the player's level and the
    /// general does not wear it; otherwise null.
    /// </summary>
    private WSEquipInfo MissingRecommendEquip(GeneralInfo info, WSEquipType type)
    {
        if (_level < Game.getGame().GetEquipLimitLevel(type))
        {
            return null;
        }
        WSEquipInfo recommend = Game.getGame().GetRecommendEquip(info._generalType, type);
        if (recommend == null || WornItem(info, type) == recommend._itemId)
        {
            return null;
        }
        return recommend;
    }

    private static int WornItem(GeneralInfo info, WSEquipType type)
    {
        int itemId;
        info._equipItemIds.TryGetValue(type, out itemId);
        return itemId;
    }

    /// <summary>
    /// The bag holds enough chips (Config._generalComposeChipNum) of a general the player does not
    /// own yet.
    /// </summary>
    public bool CheckGeneralChipCompose()
    {
        int need = Game.getGame()._config._generalComposeChipNum;
        foreach (CItem item in _itemList)
        {
            if (item._count < need)
            {
                continue;
            }
            WSGeneralChipInfo chip = Game.getGame()._wsGeneralChipInfoContainer.GetPrototypeByItemId(item._itemId);
            if (chip == null)
            {
                continue;
            }
            bool owned = false;
            foreach (GeneralInfo info in _generalList)
            {
                if (info._baseGeneralID == chip._generalId)
                {
                    owned = true;
                    break;
                }
            }
            if (!owned)
            {
                return true;
            }
        }
        return false;
    }
}
