/*
 * Game is a partial class, and this part has three jobs. It turns item and general prototype rows
 * from the shared containers into display data. It answers questions about unlocks, double rewards
 * and time windows, using _playerInfo, the server time tag and _config, and it keeps a record of
 * shown preludes that is saved to an XML file. It also runs the network side: each Send* method
 * serialises a protobuf request and passes it to Send, which writes to _socket. Incoming data goes
 * through OnSocketReceive into a locked queue, and UpdateEventQueue drains that queue on the
 * caller's thread into OnReceiveEvent and any registered delegates. The group, mine and pyramid
 * receivers decode their responses and write the results back into _playerInfo.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public partial class Game : SocketClassListener
{
    /// <summary>
    /// 获得物品的显示信息，如物品Icon，边框等
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public DropItem GetItemDisplayInfo(int itemId)
    {
        // The shared item row is looked up first. Its _iType picks the switch branch below, and
        // its _uniqueId is the key used to query each type-specific container.
        WSItemShared itemInfo = Game.getGame()._wsItemSharedContainer.GetPrototype(itemId);
        if(itemInfo == null)
        {
            Debug.LogWarning("item NULL "+itemId);
            // An unknown id does not throw. After the warning, the first row of the list is used,
            // so the returned item carries that row's id, not itemId. This requires the prototype
            // list to be non-empty.
            itemInfo = _wsItemSharedContainer._prototypeList[0];
        }
        if (Game.getGame()._iconAtlas == null)
        {
            // A missing atlas is only logged and the method carries on, so the general branches
            // can assign a null atlas to the item.
            Debug.LogError("atlas == null");
        }
        // The id and type are set before the switch. When a branch finds no matching prototype,
        // the caller still gets an item with just these two fields filled.
        DropItem item = new DropItem();
        item.id = itemInfo._uniqueId;
        item._itemType = itemInfo._iType;
        switch (itemInfo._iType)
        {
            case ixteTro.ItemType.equip:
                // Equipment quality drives both the background and the frame through the shared
                // Global helpers, and the equip row itself becomes _baseItem.
                WSEquipInfo equipInfo = Game.getGame()._wsEquipInfoContainer.GetPrototypeByItemId(itemInfo._uniqueId);
                if (equipInfo != null)
                {
                    item._atlas = Game.getGame()._equipAtlas;
                    item.background = Global.GetIconBackground(equipInfo._equipQuality);
                    item.icon = equipInfo._icon;
                    item.frame = Global.GetIconFrame(equipInfo._equipQuality);
                    item._baseItem = equipInfo;
                    item._quality = equipInfo._equipQuality;
                }
                break;
            case ixteTro.ItemType.equipChip:
                WSEquipChipInfo pieceInfo = Game.getGame()._wsEquipChipInfoContainer.
                                                    GetPrototypeByItemId(itemInfo._uniqueId);
                // An equip chip with no chip prototype is returned as it is, like the other kinds.
                WSEquipInfo eInfo = pieceInfo == null ? null : Game.getGame()._wsEquipInfoContainer.
                                                    GetPrototype(pieceInfo._equipId);
                // The equip row gives only the quality and the piece-style background. The icon
                // and frame come straight from the chip row, and the chip row is kept as
                // _baseItem.
                if (eInfo != null)
                {
                    item._atlas = Game.getGame()._equipAtlas;
                    item.background = Global.GetPieceBackground(eInfo._equipQuality);
                    item.icon = pieceInfo._icon;
                    item.frame = pieceInfo._frame;
                    item._baseItem = pieceInfo;
                    item._quality = eInfo._equipQuality;
                }
                break;
            case ixteTro.ItemType.generalChip:
                WSGeneralChipInfo officerInfo = Game.getGame()._wsGeneralChipInfoContainer.
                                                            GetPrototypeByItemId(itemInfo._uniqueId);
                // This is the only branch that returns null instead of a partly filled item, so
                // callers of this method must handle null.
                if (officerInfo == null)
                    return null;
                WSGeneralInfo gInfo = Game.getGame()._wsGeneralInfoContainer.
                                                        GetPrototype(officerInfo._generalId);

                if (gInfo != null)
                {
                    item._atlas = Game.getGame()._iconAtlas;
                    // General chips always get the NORMAL piece background and frame and a green
                    // quality, whatever the general's own data says.
                    item.background = Global.GetPieceBackground(ixteTro.OfficerQualityLevel.NORMAL);
                    item.icon = gInfo._icon;
                    item.frame = Global.GetPieceFrame(ixteTro.OfficerQualityLevel.NORMAL);
                    item._baseItem = officerInfo;
                    item._quality = QualityType.QUALITY_TYPE_GREEN;
                }
                break;
            case ixteTro.ItemType.general:
                WSGeneralInfo nInfo = Game.getGame()._wsGeneralInfoContainer.
                                                        GetPrototypeByItemId(itemInfo._uniqueId);
                if (nInfo != null)
                {
                    item._atlas = Game.getGame()._iconAtlas;
                    item.background = Global.GetIconBackground(ixteTro.OfficerQualityLevel.NORMAL);
                    item.icon = nInfo._icon;
                    item.frame = Global.GetIconFrame(ixteTro.OfficerQualityLevel.NORMAL);
                    // Unlike the other branches, _baseItem here is the shared item row. The
                    // general row is wrapped in a new GeneralInfo so callers can reach it through
                    // _generalInfo.
                    item._baseItem = itemInfo;
                    item._quality = QualityType.QUALITY_TYPE_GREEN;
                    item._generalInfo = new GeneralInfo();
                    item._generalInfo._baseGeneralInfo = nInfo;
                }
                break;
            case ixteTro.ItemType.soulChip:
                WSSoulChipInfo chipInfo = Game.getGame()._wsSoulChipInfoContainer.
                                                            GetPrototypeByItemId(itemInfo._uniqueId);
                if (chipInfo != null)
                {
                    item._atlas = Game.getGame()._equipAtlas;
                    item.background = Global.GetIconBackground(ixteTro.OfficerQualityLevel.NORMAL);
                    item.icon = chipInfo._icon;
                    // The soul chip type is cast straight to QualityType, so its numbering must
                    // line up with that enum. The background, by contrast, stays at NORMAL.
                    item.frame = Global.GetIconFrame((QualityType)chipInfo._soulChipType);
                    item._baseItem = chipInfo;
                    item._quality = (QualityType)chipInfo._soulChipType;
                }
                break;
            case ixteTro.ItemType.coin:
                // Coins always show with a purple background, frame and quality, no matter what
                // the row holds.
                item._atlas = Game.getGame()._equipAtlas;
                item.background = Global.GetIconBackground(QualityType.QUALITY_TYPE_PURPLE);
                item.icon = itemInfo._icon;
                item.frame = Global.GetIconFrame(QualityType.QUALITY_TYPE_PURPLE);
                item._baseItem = itemInfo;
                item._quality = QualityType.QUALITY_TYPE_PURPLE;
                break;
            default:
                item._atlas = Game.getGame()._equipAtlas;
                // Any other type uses the row's _order as its quality. For example, an _order
                // equal to the numeric value of QUALITY_TYPE_PURPLE selects the purple background
                // and frame.
                item.background = Global.GetIconBackground((QualityType)itemInfo._order);
                item.icon = itemInfo._icon;
                item.frame = Global.GetIconFrame((QualityType)itemInfo._order);
                item._baseItem = itemInfo;
                item._quality = (QualityType)itemInfo._order;
                break;
        }
        return item;
    }

    /// <summary>
    /// 获得援军开放等级
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetAccompanyLimitLevel(ixteTro.RetainerType type)
    {
        int value = 0;

        // The values are fixed in code, not read from configuration. FORCE gives 20, INTELLIGENCE
        // 35, TROOPS 45 and MORALE 55, and any other type keeps the initial 0.
        switch (type)
        {
            case ixteTro.RetainerType.FORCE:
                value = 20;
                break;
            case ixteTro.RetainerType.INTELLIGENCE:
                value = 35;
                break;
            case ixteTro.RetainerType.TROOPS:
                value = 45;
                break;
            case ixteTro.RetainerType.MORALE:
                value = 55;
                break;
        }
        return value;
    }

    /// <summary>
    /// 获得装备开放等级
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetEquipLimitLevel(WSEquipType type)
    {
        int value = 0;

        // This uses the same fixed-table pattern. Weapon gives 5, Armor 15, Cloak 25 and Token 35,
        // and an unlisted type returns 0.
        switch (type)
        {
            case WSEquipType.Weapon:
                value = 5;
                break;
            case WSEquipType.Armor:
                value = 15;
                break;
            case WSEquipType.Cloak:
                value = 25;
                break;
            case WSEquipType.Token:
                value = 35;
                break;
        }
        return value;
    }

	public int GetRandomBattleSceneId()
	{
		// The int overload of Random.Range excludes its maximum, so the index stays within
		// 0..Count-1. With an empty list, Range(0,0) yields 0, so at least one scene prototype
		// must exist.
		int index = UnityEngine.Random.Range(0, _wsSceneInfoContainer._prototypeList.Count);
		WSSceneInfo s = _wsSceneInfoContainer._prototypeList[index];
		return s._id;
	}

    public WSGeneralBaseInfo GetGeneralPrototype(int id)
    {
        // The player-general table is searched before the NPC table, so an id present in both
        // returns the general row. When neither matches, the method returns null.
        foreach (WSGeneralInfo info in _wsGeneralInfoContainer._prototypeList)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        foreach (WSGeneralNpcInfo info in _wsGeneralNpcContainer._prototypeList)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }


    /// <summary>
    /// 根据item表id获得武将
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public WSGeneralBaseInfo GetGeneralPrototypeByItemId(int id)
    {
        // This is the same two-table search in the same order, but it matches on _itemId instead
        // of _id.
        foreach (WSGeneralInfo info in _wsGeneralInfoContainer._prototypeList)
        {
            if (info._itemId == id)
            {
                return info;
            }
        }
        foreach (WSGeneralNpcInfo info in _wsGeneralNpcContainer._prototypeList)
        {
            if (info._itemId == id)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// 获得推荐装备
    /// </summary>
    /// <param name="gType"></param>
    /// <param name="eType"></param>
    /// <returns></returns>
    public WSEquipInfo GetRecommendEquip(GeneralType gType, WSEquipType eType)
    {
        // The recommendation row is chosen by the player's current level and the general type, so
        // _playerInfo must already be set.
        WSEquipRecommendInfo re = _wsEquipRecommendContainer.GetRecommend(_playerInfo._level, gType);
        if (re != null)
        {
            WSEquipInfo r = null;
            // Armor reads _helmetId and Cloak reads _clothingId. An equip type not listed here
            // returns null, just as a missing recommendation row does.
            switch (eType)
            {
                case WSEquipType.Weapon:
                    r = _wsEquipInfoContainer.GetPrototypeByItemId(re._weaponId);
                    break;
                case WSEquipType.Armor:
                    r = _wsEquipInfoContainer.GetPrototypeByItemId(re._helmetId);
                    break;
                case WSEquipType.Cloak:
                    r = _wsEquipInfoContainer.GetPrototypeByItemId(re._clothingId);
                    break;
                case WSEquipType.Token:
                    r = _wsEquipInfoContainer.GetPrototypeByItemId(re._tokenId);
                    break;
            }
            return r;
        }
        return null;
    }

    public WSPreludeInfo CheckPrelude(int stage)
    {
        // Each stage's prelude is handed out at most once, because a stage already in the record
        // returns null.
        List<int> record = GetPreludeRecord();
        if(record.Contains(stage))
        {
            return null;
        }
        WSPreludeInfo prelude = _wsPreludeInfoContainer.GetPrototype(stage);
        if (prelude != null)
        {
            // The stage is recorded and the file rewritten before returning. A second call for the
            // same stage, even after a restart, then finds it in the record and returns null.
            _preludeRecord.Add(stage);
            SavePreludeRecord();
            return prelude;
        }
        return null;
    }

    List<int> GetPreludeRecord()
    {
        // A non-empty in-memory list counts as already loaded. An empty one makes the file be
        // checked again on every call.
        if(_preludeRecord.Count > 0)
        {
            return _preludeRecord;
        }

        FileInfo fp = new FileInfo(Global.FILE_USER_PRELUDE);
        Debuger.Log("序幕记录文件: "+Global.FILE_USER_PRELUDE);
        if (!fp.Exists)
        {
            // When the file is missing, a fresh list is returned but not stored. CheckPrelude then
            // adds to _preludeRecord directly, and SavePreludeRecord writes the file that later
            // loads read.
            return new List<int>();
        }
        GenericSerializer<int> serializer = new GenericSerializer<int>(GenericSerializer<int>.Format.XML);
        // The cached list is replaced with the file's contents, so later calls return this list
        // without touching the disk.
        _preludeRecord = serializer.DeSerializeList(Global.FILE_USER_PRELUDE);
        return _preludeRecord;
    }

    void SavePreludeRecord()
    {
        GenericSerializer<int> serializer = new GenericSerializer<int>(GenericSerializer<int>.Format.XML);

        // The whole list is written every time, replacing the previous file content.
        serializer.SerializeList(Global.FILE_USER_PRELUDE, _preludeRecord);
    }

    public bool CheckOpen(WSOpenType openType, bool showMsg = false)
    {
        // Without player info, every feature counts as closed and no message is shown, even if
        // showMsg is true.
        if (_playerInfo == null)
        {
            return false;
        }
        // A feature is open when the level is at least the limit. For example, with a limit of 10,
        // level 9 returns false and level 10 returns true.
        int limitLevel = _wsOpenLevelContainer.GetLimitLevelByType(openType);
        if (_playerInfo._level < limitLevel)
        {
            if (showMsg)
            {
                // The message appears only when the caller asks for it, with the limit level
                // filled into the localised text.
                WSMessageDlg.DoModal(Language.Get("君主等级达到{0}级开启", limitLevel.ToString()), true);
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// 获得玩家头像
    /// </summary>
    /// <returns></returns>
    public string GetPlayerIconByString(string str)
    {
        int gId = 0;
        // The string must parse as an int general id. A parse failure and an unknown id both fall
        // through to the fixed default icon name.
        if(int.TryParse(str,out gId))
        {
            WSGeneralInfo info = getGame()._wsGeneralInfoContainer.GetPrototype(gId);
            if(info != null)
            {
                return info._icon;
            }
        }
        return "guan_feng";
    }


    /// <summary>
    /// 根据iconId获得武将icon名字
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    public string GetIconNameWithIconId(int n)
    {
        WSGeneralInfoContainer container = Game.getGame()._wsGeneralInfoContainer;
        // The general row is found by prototype id, and an unknown id returns the fixed default
        // name below.
        WSGeneralInfo info = container.GetPrototype(n);
        if (info != null)
        {
            return info._icon;
        }
        return "xiong_mao_ren";
    }

    public void RegisterLoginLocalNotification()
    {
        WSLocalNotificationContainer container = Game.getGame()._wsLocalNotificationContainer;
        if (container ==null)
        {
            return;
        }
        // Every notification already scheduled under this name is removed first, so repeated calls
        // replace the schedule instead of stacking copies.
        SDK.RemoveLocalNotification("LocalNotificationName_Login");
        foreach(WSLocalNotification info in container._prototypeList)
        {
            // Only rows whose _type is 2 are scheduled here, and all others are skipped.
            if(info._type != 2)
            {
                continue;
            }
            DateTime dt = DateTime.Now.AddDays(info._dayAfter);
            // The date is today plus _dayAfter days, with the time replaced by the row's hour and
            // minute and seconds set to zero. For example, at 22:00 with _dayAfter 1, _hour 9 and
            // _minute 30, the alarm is set for 09:30:00 the next day.
            DateTime alarmDT = new DateTime(dt.Year, dt.Month, dt.Day, info._hour, info._minute, 0);
            SDK.AddLocalNotification("LocalNotificationName_Login", info._message, alarmDT);
        }
    }

    /// <summary>
    /// 天梯是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsSkyLadderOpenTime()
    {
        // The level gate is checked first, so a player below the SKY_LADDER limit is never inside
        // a window.
        if(!CheckOpen(WSOpenType.SKY_LADDER,false))
        {
            return false;
        }
        // The time comes from the game's time tag, read as milliseconds since 1970, not from the
        // device clock.
        DateTime dt = WSTools.DateTimeSince1970AddMilliseconds(getGame().getTimeTag());
        // Each window bound is built by appending a config time string to that day's date and
        // parsing it with Convert.ToDateTime, which uses the current culture. Both windows
        // therefore fall on the same calendar day as dt.
        DateTime startTime = Convert.ToDateTime(dt.Year + "-" + dt.Month + "-" + dt.Day + " " + _config._skyLadderOpenTimeNoon);
        DateTime endTime = Convert.ToDateTime(dt.Year + "-" + dt.Month + "-" + dt.Day + " " + _config._skyLadderCloseTimeNoon);
        DateTime startTime2 = Convert.ToDateTime(dt.Year + "-" + dt.Month + "-" + dt.Day + " " + _config._skyLadderOpenTimeNight);
        DateTime endTime2 = Convert.ToDateTime(dt.Year + "-" + dt.Month + "-" + dt.Day + " " + _config._skyLadderCloseTimeNight);
        // Both bounds are exclusive. With a noon window of "12:00" to "14:00", 12:30 is open, but
        // exactly 12:00 or 14:00 is not. The night window is tested the same way.
        if (dt > startTime && dt < endTime)
        {
            return true;
        }
        if (dt > startTime2 && dt < endTime2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="levelName"></param>
    public static void LoadLevel(string levelName)
    {
        // Resources tracked by PGResouceManage are released before the scene switch starts.
        PGResouceManage.Instance.AutoDestroy();
        Application.LoadLevel(levelName);
    }

    /// <summary>
    /// 加载场景asyn
    /// </summary>
    /// <param name="levelName"></param>
    /// <returns></returns>
    public static AsyncOperation LoadLevelAsync(string levelName)
    {
        PGResouceManage.Instance.AutoDestroy();
        // The same release happens first, and the AsyncOperation is returned so the caller can
        // track loading progress.
        return Application.LoadLevelAsync(levelName);
    }

    /// <summary>
    ///  普通h双倍是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsDoubleCommonStage()
    {
        if (_playerInfo == null)
        {
            return false;
        }
        if (_playerInfo._globalSetting == null)
        {
            return false;
        }
        // An end time of zero or less means there is no double event. Otherwise the stage is
        // doubled while the end time, on the same millisecond scale as getTimeTag, is at or after
        // the current time, so the exact end millisecond still counts.
        if (_playerInfo._globalSetting._commDoubleEndTime <= 0)
        {
            return false;
        }
        if (_playerInfo._globalSetting._commDoubleEndTime >= Game.getGame().getTimeTag())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 精英剧情双倍是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsDoubleEliteStage()
    {
        if (_playerInfo == null)
        {
            return false;
        }
        if (_playerInfo._globalSetting == null)
        {
            return false;
        }
        // This applies the same null checks and the same inclusive end-time rule to the elite end
        // time.
        if (_playerInfo._globalSetting._eliteDoubleEndTime <= 0)
        {
            return false;
        }
        if (_playerInfo._globalSetting._eliteDoubleEndTime >= Game.getGame().getTimeTag())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 验证副本双倍是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsDoubleProvingStage()
    {
        if (_playerInfo == null)
        {
            return false;
        }
        if (_playerInfo._globalSetting == null)
        {
            return false;
        }
        // This applies the same null checks and end-time rule to the proving end time.
        if (_playerInfo._globalSetting._provingDoubleEndTime <= 0)
        {
            return false;
        }
        if (_playerInfo._globalSetting._provingDoubleEndTime >= Game.getGame().getTimeTag())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 英雄副本双倍是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsDoubleHeroStage()
    {
        if (_playerInfo == null)
        {
            return false;
        }
        if (_playerInfo._globalSetting == null)
        {
            return false;
        }
        // This applies the same null checks and end-time rule to the hero end time.
        if (_playerInfo._globalSetting._heroDoubleEndTime <= 0)
        {
            return false;
        }
        if (_playerInfo._globalSetting._heroDoubleEndTime >= Game.getGame().getTimeTag())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 精英探索双倍是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsDoubleExploreStage()
    {
        if (_playerInfo == null)
        {
            return false;
        }
        if (_playerInfo._globalSetting == null)
        {
            return false;
        }
        // This applies the same null checks and end-time rule to the explore end time.
        if (_playerInfo._globalSetting._exploreDoubleEndTime <= 0)
        {
            return false;
        }
        if (_playerInfo._globalSetting._exploreDoubleEndTime >= Game.getGame().getTimeTag())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 兵法副本双倍是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsDoubleTacticsInstance()
    {
        if (_playerInfo == null)
        {
            return false;
        }
        if (_playerInfo._globalSetting == null)
        {
            return false;
        }
        // This applies the same null checks and end-time rule to the tactics end time.
        if (_playerInfo._globalSetting._tacticsDoubleEndTime <= 0)
        {
            return false;
        }
        if (_playerInfo._globalSetting._tacticsDoubleEndTime >= Game.getGame().getTimeTag())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 属性掉落是否有任何掉落
    /// </summary>
    /// <param name="dropResult"></param>
    /// <returns></returns>
    public bool CheckDropResult(ixteTro.DropResult dropResult)
    {
        if (dropResult == null)
        {
            // A true result means nothing was dropped, and a null result counts as empty.
            return true;
        }

        // Any positive amount or any non-empty list makes the result false. The three lists are
        // read without null checks, so they must be non-null whenever dropResult is.
        if(dropResult.armyProvision>0||
            dropResult.cardSoul>0||
            dropResult.contribute>0||
            dropResult.dailyStrength>0||
            dropResult.diamond>0||
            dropResult.equipInfos.Count>0||
            dropResult.hammer>0||
            dropResult.honor>0||
            dropResult.itemInfos.Count>0||
            dropResult.ladderStone>0||
            dropResult.officerInfos.Count>0||
            dropResult.prestige>0||
            dropResult.roleExp>0||
            dropResult.wraithStone>0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 获得剩余时间
    /// </summary>
    /// <param name="deadline"></param>
    /// <returns></returns>
    public TimeSpan GetLeftTime(long deadline)
    {
        // Both values are read as milliseconds since 1970. The returned span is negative once the
        // deadline has passed.
        DateTime startTime = WSTools.DateTimeSince1970AddMilliseconds(Game.getGame().getTimeTag());
        DateTime endTime = WSTools.DateTimeSince1970AddMilliseconds(deadline);
        return endTime - startTime;
    }

    /// <summary>
    /// 播放升级的声音
    /// </summary>
    /// <param name="soundPath"></param>
    public static void PlayUpgradeSound(string soundPath)
    {
        // The resource is loaded as an AudioClip, and the cast below relies on that type.
        UnityEngine.Object res = PGResouceManage.Instance.
                                                InstantiateRes(soundPath, ".mp3",
                                                typeof(AudioClip), true);
        AudioClip clip = (AudioClip)res;
        SoundManage.PlaySound(clip);
        // Destruction is delayed by the clip's length in seconds, so the sound is not cut off
        // while it plays.
        PGResouceManage.Instance.DestroyRes(res, clip.length);
    }

    public bool IsSendCenterServer()
    {
        // Only a battle of type PVP_REAL_TIME counts. Having no battle info or any other battle
        // type returns false.
        if (Game.getGame()._battleInfo != null
            && Game.getGame()._battleInfo._type == BattleType.PVP_REAL_TIME)
        {
            return true;
        }
        return false;
    }

    public void CheckDrop()
    {
        // This checks configuration data only: it logs errors for inconsistencies and changes no
        // state.
        List<WSItemShared> itemList = _wsItemSharedContainer._prototypeList;
        foreach(WSItemShared item in itemList)
        {
            WSAchieveWayInfo achieveInfo = _wsAchieveWayInfoContainer.GetPrototype(item._achieveWay);
            if (achieveInfo == null)
            {
                continue;
            }
            // Only achieve-way rows of type 2 are checked, with _value1 1 selecting common stages
            // and 2 selecting elite stages. _value2 holds the stage ids to look at.
            if (achieveInfo._type == 2)
            {
                if(achieveInfo._value1 == 1 || achieveInfo._value1 == 2)
                {
                    for(int i=0;i<achieveInfo._value2.Length;i++)
                    {
                        WSStageInfo stageInfo = null;
                        if (achieveInfo._value1 == 1)
                        {
                            stageInfo = _wsCommonStageContainer.GetPrototype(achieveInfo._value2[i]);
                        }
                        else if (achieveInfo._value1 == 2)
                        {
                            stageInfo = _wsEliteStageContainer.GetPrototype(achieveInfo._value2[i]);
                        }
                        if (stageInfo == null)
                        {
                            Debug.LogError("找不到关卡:" + achieveInfo._id + " " + achieveInfo._value2[i]);
                            continue;
                        }

                        // isFound covers all drop tables of one stage. The inner break leaves only
                        // the item-id loop, so later tables are still scanned but the flag stays
                        // true.
                        bool isFound = false;
                        for (int t = 0; t < stageInfo._dropID.Length;t++ )
                        {
                            WSDropInfo dropInfo = _wsDropInfoContainer.GetPrototype(stageInfo._dropID[t]);
                            if (dropInfo == null)
                            {
                                Debug.LogError("找不到掉落:" + achieveInfo._id + " " + stageInfo._dropID[t]);
                                continue;
                            }

                            for (int p = 0; p < dropInfo._dropItemIds.Length;p++ )
                            {
                                if (item._uniqueId == dropInfo._dropItemIds[p])
                                {
                                    isFound = true;
                                    break;
                                }
                            }
                        }
                        // One error is logged for each listed stage whose drop tables never
                        // contain the item.
                        if (!isFound)
                        {
                            Debug.LogError("掉落配错了:  途经表id是"+achieveInfo._id + " " + item._name+" 关卡id是"+stageInfo._id);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 选择肉
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isWant"></param>
    public void SendGroupRoll(int id, bool isWant)
    {
        // Every Send* method follows this pattern: build the protobuf request, serialise it into a
        // MemoryStream, rewind, and call Send with the command id. Passing true registers the
        // command in the waiting list.
        ixteTro.GroupBattleItemSelectRequest req = new ixteTro.GroupBattleItemSelectRequest();
        req.id = id;
        req.isWant = isWant;
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.GroupBattleItemSelectRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.GROUP_BATTLE_ITEM_SELECT, memStream, true);
    }

    /// <summary>
    /// 队长开始战斗
    /// </summary>
    public void SendGroupStartBattle()
    {
        ixteTro.GroupStartBattleRequest req = new ixteTro.GroupStartBattleRequest();
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.GroupStartBattleRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.GROUP_START_BATTLE, memStream, true);
    }

    /// <summary>
    /// 改变队伍布阵
    /// </summary>
    /// <param name="unit"></param>
    public void SendGroupChangeFormat(ixteTro.GroupFormatUnit unit)
    {
        ixteTro.GroupChangeFormatRequest req = new ixteTro.GroupChangeFormatRequest();
        req.unit = unit;
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.GroupChangeFormatRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        // Passing false here means formation changes add no waiting entry and start no waiting
        // indicator.
        Game.getGame().Send((int)CMD.GROUP_CHANGE_FORMAT, memStream, false);
    }

    /// <summary>
    /// 队员准备
    /// </summary>
    /// <param name="generalIds"></param>
    public void SendRequestGroupMemberReady(List<long> generalIds)
    {
        ixteTro.GroupMemberReadyRequest req = new ixteTro.GroupMemberReadyRequest();
        // The list is cleared and then filled from a GetRange copy, so the request holds its own
        // list of ids separate from the caller's list.
        req.generalsIds.Clear();
        req.generalsIds.AddRange(generalIds.GetRange(0,generalIds.Count));
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.GroupMemberReadyRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.GROUP_MEMBER_READY, memStream, true);
    }

    /// <summary>
    /// 取消准备
    /// </summary>
    public void SendRequestGroupMemberCancelReady()
    {
        ixteTro.GroupMemberCancelReadyRequest req = new ixteTro.GroupMemberCancelReadyRequest();
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.GroupMemberCancelReadyRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.GROUP_MEMBER_CANCEL_READY, memStream, true);
    }

    /// <summary>
    /// 组队申请加入
    /// </summary>
    /// <param name="groupId"></param>
    public void SendRequestGroupMemberJoin(int groupId)
    {
        ixteTro.GroupJoinRequest req = new ixteTro.GroupJoinRequest();
        req.id = groupId;
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.GroupJoinRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.GROUP_MEMBER_JOIN, memStream, true);
    }

    /// <summary>
    /// 队长请辞(离开队伍)
    /// </summary>
    /// <param name="roleId"></param>
    public void SendRequestGroupMemberResign(int groupId, long roleId = 0)
    {
        ixteTro.GroupResignRequest req = new ixteTro.GroupResignRequest();
        req.id = groupId;
        // roleId defaults to 0 when the caller passes only the group id.
        req.roleId = roleId;
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.GroupResignRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.GROUP_MEMBER_RESIGN, memStream, true);
    }

    /// <summary>
    /// 开始布阵
    /// </summary>
    public void SendGroupStartFormat()
    {
        ixteTro.GroupStartFormatRequest req = new ixteTro.GroupStartFormatRequest();
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.GroupStartFormatRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        // Like the formation change, entering formation is sent without a waiting entry.
        Game.getGame().Send((int)CMD.GROUP_ENTER_FORMAT, memStream, false);
    }


    private void DeliverToGroupReceiver(int cmd, byte[] data)
    {
        // Only the two group commands below are handled, and any other cmd passed here is ignored.
        switch ((CMD)cmd)
        {
            case CMD.GROUP_PLAYER_STATE:
                {
                    ixteTro.GroupPlayerStateResponse resp =
                    Serializer.Deserialize<ixteTro.GroupPlayerStateResponse>(BytesToStream(data));
                    DebugPort(CMD.GROUP_PLAYER_STATE, resp, 1);
                    //组队状态1->0
                    if (getGame()._playerInfo._group._groupId > 0 && resp.groupId == 0)
                    {
                        ChatManage.Instance.ClearGroupChatList();
                    }
                    PlayerInfo info = getGame()._playerInfo;
                    if (info._group._groupId < 1 && resp.groupId > 0)
                    {
                        Game.getGame().SendRequestPlayerMoney(true);
                    }
                    // The old group id is read above before this overwrite. Leaving a group (old
                    // above 0, new 0) clears the group chat, and joining (old below 1, new above
                    // 0) requests a money refresh. For example, going from 5 to 0 clears the chat.
                    info._group._groupId = resp.groupId;
                    info._group._bossId = resp.bossId;
                    // Reasons 2, 3 and 4 each refresh money and show their own modal: disbanded by
                    // the leader, disbanded because the leader went offline, and removed by the
                    // leader. Any other reason shows nothing.
                    if (resp.reason == 2)
                    {
                        Game.getGame().SendRequestPlayerMoney(true);
                        string text = Language.Get("队长主动解散了队伍");
                        WSMessageBox.DoModal(null, 123, Language.Get("提示"), text, Language.Get("关闭"), null, false);
                    }
                    else if (resp.reason == 3)
                    {
                        Game.getGame().SendRequestPlayerMoney(true);
                        string text = Language.Get("队长离线队伍被解散了");
                        WSMessageBox.DoModal(null, 123, Language.Get("提示"), text, Language.Get("关闭"), null, false);
                    }
                    else if (resp.reason == 4)
                    {
                        Game.getGame().SendRequestPlayerMoney(true);
                        string text = Language.Get("你被队长请出了队伍");
                        WSMessageBox.DoModal(null, 123, Language.Get("提示"), text, Language.Get("关闭"), null, false);
                    }
                    
                }
                break;
            case CMD.GROUP_WILD_BOSS_LIST:
                {
                    ixteTro.GroupWildBossListResponse resp =
                    Serializer.Deserialize<ixteTro.GroupWildBossListResponse>(BytesToStream(data));
                    DebugPort(CMD.GROUP_WILD_BOSS_LIST, resp, 1);


                    PlayerInfo info          = getGame()._playerInfo;
                    // An operate value of 0 or 1 adds the listed bosses and 2 removes them. Any
                    // other value changes nothing.
                    if (resp.operate == 0 || resp.operate == 1)
                    {
                        info._group.AddWildBoss(resp.bosses);
                    }
                    else if (resp.operate == 2)
                    {
                        info._group.RemoveWildBoss(resp.bosses);
                    }
                    
                    
                }
                break;
        }
    }

    /// <summary>
    /// 查询矿洞信息
    /// </summary>
    /// <param name="holeId"></param>
    public void SendRequestCheckMineHole(int holeId)
    {
        ixteTro.MineHoleInfoRequest req = new ixteTro.MineHoleInfoRequest();
        req.id = holeId;
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.MineHoleInfoRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.MINE_HOLE_CHECK, memStream, true);
    }

    private void DeliverToMineReceiver(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.MINE_PLAYER_STATE:
                {
                    ixteTro.MinePlayerStateResponse resp =
                    Serializer.Deserialize<ixteTro.MinePlayerStateResponse>(BytesToStream(data));
                    DebugPort(CMD.MINE_PLAYER_STATE, resp, 1);
                    // The server's state and hole id are copied directly into the player's
                    // world-mine state, with no checks.
                    _playerInfo._worldMine._playerState = resp.state;
                    _playerInfo._worldMine._playerHoleId = resp.holdeId;
                }
                break;
        }
    }

    /// <summary>
    /// 推荐排行获得奖励
    /// </summary>
    public void SendRequestPyramidGetReward(int id)
    {
        ixteTro.PyramidGetRewardRequest req = new ixteTro.PyramidGetRewardRequest();
        req.id = id;
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.PyramidGetRewardRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.PYRAMID_GET_REWARD, memStream, true);
    }

    /// <summary>
    /// 设备是否绑定
    /// </summary>
    public void SendPyramidBindStateRequest()
    {
        ixteTro.PyramidBindStateRequest req = new ixteTro.PyramidBindStateRequest();
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.PyramidBindStateRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.PYRAMID_BIND_STATE, memStream, true);
    }

    /// <summary>
    /// 推荐人奖励列表
    /// </summary>
    public void SendRequestPyramidParentRewardList()
    {
        ixteTro.PyramidParentRewardListRequest req = new ixteTro.PyramidParentRewardListRequest();
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.PyramidParentRewardListRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.PYRAMID_PARENT_REWARD_LIST, memStream, true);
    }

    /// <summary>
    /// 推荐子节点列表
    /// </summary>
    public void SendRequestPyramidChildList()
    {
        ixteTro.PyramidChildListRequest req = new ixteTro.PyramidChildListRequest();
        Stream memStream = new MemoryStream();
        Serializer.Serialize<ixteTro.PyramidChildListRequest>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.PYRAMID_CHILD_LIST, memStream, true);
    }

    private void DeliverToPyramidReceiver(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.PYRAMID_PARENT_REWARD_LIST:
                {
                    ixteTro.PyramidParentRewardListResponse resp =
                    Serializer.Deserialize<ixteTro.PyramidParentRewardListResponse>(BytesToStream(data));
                    DebugPort(CMD.PYRAMID_PARENT_REWARD_LIST, resp, 1);
                    // State 0 means success. On any other state the stored rewards are left as
                    // they were.
                    if (resp.messageResponse.state == 0)
                    {
                        _playerInfo._pyramid._rewards.Clear();
                        // The stored rewards are replaced, not merged, and then sorted with
                        // SortByRewardInfo so they display in a fixed order.
                        _playerInfo._pyramid._rewards.AddRange(resp.rewards.GetRange(0, resp.rewards.Count));
                        _playerInfo._pyramid._rewards.Sort(SortByRewardInfo);
                    }
                }
                break;
            case CMD.PYRAMID_CHILD_LIST:
                {
                    ixteTro.PyramidChildListResponse resp =
                    Serializer.Deserialize<ixteTro.PyramidChildListResponse>(BytesToStream(data));
                    DebugPort(CMD.PYRAMID_CHILD_LIST, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // The child-list response refreshes both the nodes and the rewards
                        // together, and sorts the rewards the same way.
                        _playerInfo._pyramid._nodes.Clear();
                        _playerInfo._pyramid._nodes.AddRange(resp.childs.GetRange(0, resp.childs.Count));
                        _playerInfo._pyramid._rewards.Clear();
                        _playerInfo._pyramid._rewards.AddRange(resp.rewards.GetRange(0, resp.rewards.Count));
                        _playerInfo._pyramid._rewards.Sort(SortByRewardInfo);
                    }
                }
                break;
            case CMD.PYRAMID_GET_REWARD:
                {
                    ixteTro.PyramidGetRewardResponse resp =
                    Serializer.Deserialize<ixteTro.PyramidGetRewardResponse>(BytesToStream(data));
                    DebugPort(CMD.PYRAMID_GET_REWARD, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // The drop is applied to the player first. Then the first stored reward
                        // with a matching id gets its useCount raised locally, and the award UI is
                        // shown.
                        _playerInfo.UpdateItemsByDropresult(resp.dropResult, true);
                        foreach(ixteTro.RewardInfo info in _playerInfo._pyramid._rewards)
                        {
                            if (info.id == resp.id)
                            {
                                info.useCount++;
                                break;
                            }
                        }
                        ShowAwardUI(Language.Get("推荐奖励"), resp.dropResult, null);
                    }
                    else
                    {
                        // On failure, the server's message text is shown in a modal and no local
                        // state changes.
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
        }
    }

	//=================网络流操作 begin===============
	public SocketConnectStatus SocketConnect
	{
		get { return _socketConnect; }
	}
	public void CreateSocket(string ipAddress, int port)
	{
        // A new socket is created only when none exists. With an existing socket the status is
        // just set to success without reconnecting, and the address and port are kept from the
        // earlier connect.
        if (_socket == null)
        {
            _socketConnect = SocketConnectStatus.SOCKET_CONNECT_ING;
            _socket = new SocketClass(this ,0);
            _socket.SocketConnection(ipAddress, port);
            _curIpAddress = ipAddress;
            _curPort = port;
        }
        else
        {
            _socketConnect = SocketConnectStatus.SOCKET_CONNECT_SUCCESS;
        }

	}
	public void DisconnectSocket()
	{
        PGLogReport.Instance.Log("Game_Port disconnect socket");
		if (_socket != null)
		{
		    _socket.SocketDisconnection();
			// Clearing the field lets the next CreateSocket call build a fresh socket.
			_socket = null ;
		}
	}

	internal void AddEvent(UJNetEvent evt)
	{
		// This lock guards the queue that AddEvent and UpdateEventQueue share.
		lock(_queuedEventsLocker)
		{ 
			_queuedEvents.Enqueue(evt); 
		}
	}
	public void OnSocketReceive(int cmd ,byte[] data)
	{
		// Received data is only queued here. It is handled later, when UpdateEventQueue runs.
		AddEvent( new UJNetEvent(cmd, data) );
	}
	public void UpdateEventQueue()
	{
		Queue tmp = null;
		// swap queue
		lock( _queuedEventsLocker )
		{
			// The queue is copied and cleared under the lock, and dispatch then runs from the copy
			// outside the lock. Events added during dispatch wait for the next call.
			tmp = _queuedEvents.Clone() as Queue;
			_queuedEvents.Clear();
		}
		
		while(tmp.Count>0)
		{
			UJNetEvent evt = tmp.Dequeue() as UJNetEvent;
			DispatchEvent(evt);
		}
        // Socket status is updated only after every queued event of this round has been
        // dispatched.
        UpdateSocketStatus();
	}

    public delegate void OnReceiveDelegate(int cmd, byte[] data);
    
    void DispatchEvent(UJNetEvent evt)
    {
        // The built-in handler runs first, then every registered delegate receives the same cmd
        // and bytes.
        OnReceiveEvent(evt._cmd, evt._ujObject);
        if (_OnReceiveEvent != null)
        {
            _OnReceiveEvent(evt._cmd, evt._ujObject);
        }
    }

    public void AddReceiveDelegate(OnReceiveDelegate OnReceiveEvent)
    {
        // The delegate is combined with +=, so removing it requires passing the same delegate.
        _OnReceiveEvent += OnReceiveEvent;
    }
    public void RemoveReceiveDelegate(OnReceiveDelegate OnReceiveEvent)
    {
        _OnReceiveEvent -= OnReceiveEvent;
    }

    #region 字节流，对象

    public static Stream BytesToStream(byte[] bytes)
    {
        // The stream wraps the given array and cannot grow beyond it.
        return new MemoryStream(bytes);
    }

    public static byte[] StreamToBytes(Stream stream)
    {
        // Up to stream.Length bytes are read from the current position. Send rewinds the stream
        // first, so the whole message is read from its start.
        byte[] bytes = new byte[stream.Length];
        stream.Read(bytes, 0, bytes.Length);

        // 设置当前流的位置为流的开始 
        stream.Seek(0, SeekOrigin.Begin);
        return bytes;
    }

    public static string ObjectToXml(object obj)
    {
        // The serializer is built for the object's runtime type, so a null obj throws at GetType.
        XmlSerializer xmlse = new XmlSerializer(obj.GetType());
        MemoryStream stream = new MemoryStream();
        xmlse.Serialize(stream, obj);
        // ToArray holds only the written data; Encoding.Default depends on the platform.
        byte[] buff = stream.ToArray();
        return System.Text.Encoding.Default.GetString(buff);
    }

    public void Send(int cmd, Stream stream, bool doWaiting = false)
    {
        if (_socket != null)
        {
            // Without a socket nothing is sent and no waiting entry is added. With one, the stream
            // is rewound before its bytes are read.
            stream.Seek(0, SeekOrigin.Begin);
            _socket.Send(cmd, StreamToBytes(stream));
            if (doWaiting)
            {
                // The command is recorded in _cmdWaitingList and the waiting indicator starts,
                // with no text, only when the caller asked for it.
                getGame()._cmdWaitingList.Add(cmd);
                WSWaiting.Instance.Init(string.Empty);            
            }
        }
    }
    #endregion
}
