/*
 * Loads the config tables and icon atlases, keeps the logged-in player's state in the single Game
 * object, and turns server replies into that state. LoadConfig must run before messages arrive,
 * because the notice, card list and main mission cases read its tables. InitPlayer sends the first
 * requests, and their replies come back through OnReceiveEvent, which deserializes each protobuf
 * body by command and writes into _playerInfo. The socket reports its status from another thread
 * into a locked queue, and UpdateSocketStatus acts on it on the frame thread. GetDropList and its
 * helpers turn a drop result into the display items used by the award window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// The game's one instance: the player and battle state, the config tables, the atlases of the
/// item icons, the socket and the queue of what it receives.
/// Start: getGame().LoadConfig(), CreateSocket(ip, port), InitPlayer(roleId, city); then every frame
/// UpdateEventQueue() hands what arrived to OnReceiveEvent and the registered delegates.
/// </summary>
public partial class Game
{
    /// <summary>
    /// Created on the first getGame call and never replaced or cleared in this code, so every
    /// caller gets the same object.
    /// </summary>
    private static Game _instance = null;

    /// <summary>
    /// Builds the object lazily on first use, so _playerInfo, _config and the tables are one shared
    /// session state for every caller.
    /// </summary>
    public static Game getGame()
    {
        if (_instance == null)
        {
            _instance = new Game();
        }
        return _instance;
    }

    //=================网络=================
    private SocketClass _socket = null;
    /// <summary>
    /// Set only by OnSocketStatus under the locker: SUCCESS for a CONNECTED status and FAIL for any
    /// other. It stays NULL until the first status arrives.
    /// </summary>
    private SocketConnectStatus _socketConnect = SocketConnectStatus.SOCKET_CONNECT_NULL;
    /// <summary>
    /// The address and port are only read here to add them to the connection log lines in
    /// UpdateSocketStatus.
    /// </summary>
    private string _curIpAddress = string.Empty;
    private int _curPort = 0;
    // Filled by the socket's reader thread, emptied by UpdateEventQueue; both under the locker.
    private Queue _queuedEvents = new Queue();
    /// <summary>
    /// Statuses wait here in arrival order until UpdateSocketStatus drains them all in one go.
    /// </summary>
    private Queue<SocketStatus> _queuedStatus = new Queue<SocketStatus>();
    /// <summary>
    /// One lock guards both queues and _socketConnect, so a status and its connect flag always
    /// change together.
    /// </summary>
    private object _queuedEventsLocker = new object();
    private OnReceiveDelegate _OnReceiveEvent = null;
    // Commands sent with doWaiting whose reply has not come yet; the waiting overlay shows meanwhile.
    public List<int> _cmdWaitingList = new List<int>();

    //=================玩家与战斗=================
    public long _roleID = 0;
    /// <summary>
    /// Created once and changed in place by OnReceiveEvent and InitPlayer. Some cases swap whole
    /// lists or objects inside it (mail, wish list, global setting, gift info), so a reference to
    /// one of those taken earlier can go out of date.
    /// </summary>
    public PlayerInfo _playerInfo = new PlayerInfo();
    public BattleInfo _battleInfo = null;
    public Config _config = new Config();
    public RPGManage _rpgDelegate = null;                   // 主城，进入主城时设置
    /// <summary>
    /// The CMD_ROLE_UPGRADE case below stores the reply without looking at its state field.
    /// </summary>
    public ixteTro.RoleUpgradeResponse _respRoleUpgrade = null;    // 战斗中升级，战斗结束时显示
    public GeneralInfo _generalNeedPromote = null;          // 需要提升的武将（主城军队图标提示）
    public int _windowCount = 0;                            // 主城上打开的窗口数
    public bool _firstTimeInRpg = true;
    public bool _inExplore = false;
    public bool _inNavmesh = false;
    public bool _isEquipComposeGuide = false;
    public bool _isLastBattleLose = false;
    public bool _useAutoFight = false;
    private List<int> _preludeRecord = new List<int>();
    /// <summary>
    /// NOTICE and NOTICE_ROLL append here, and only bulletins found in the bulletin table are
    /// added. Nothing in this code removes entries.
    /// </summary>
    public List<CBulletinInfo> _bulletinList = new List<CBulletinInfo>();   // 推送的公告，等通知条取走

    /// <summary>
    /// AddMoneyItem gives this atlas to every money item. It is null if the prefab failed to load.
    /// </summary>
    public UIAtlas _equipAtlas = null;                      // 装备、道具图标
    public UIAtlas _iconAtlas = null;                       // 武将头像

    //=================配置表=================
    public WSItemSharedContainer _wsItemSharedContainer;
    public WSEquipInfoContainer _wsEquipInfoContainer;
    public WSEquipChipInfoContainer _wsEquipChipInfoContainer;
    public WSGeneralChipInfoContainer _wsGeneralChipInfoContainer;
    public WSSoulChipInfoContainer _wsSoulChipInfoContainer;
    public WSEquipRecommendContainer _wsEquipRecommendContainer;
    public WSGeneralInfoContainer _wsGeneralInfoContainer;
    public WSGeneralNpcContainer _wsGeneralNpcContainer;
    public WSArmyInfoContainer _wsArmyInfoContainer;
    public WSSkillInfoContainer _wsSkillInfoContainer;
    public WSTalentInfoContainer _wsTalentInfoContainer;
    public WSBuffInfoContainer _wsBuffInfoContainer;
    public WSBuffEffectContainer _wsBuffEffectContainer;
    public WSBossEffectInfoContainer _wsBossEffectContainer;
    public WSBossSkillContainer _wsBossSkillContainer;
    public WSBossInfoContainer _wsBossInfoContainer;
    public WSGroupStageContainer _wsGroupStageContainer;
    public WSGroupInstanceContainer _wsGroupInstanceContainer;
    public WSStageUnitContainer _wsStageUnitContainer;
    public WSStageInfoContainer _wsCommonStageContainer;
    public WSStageInfoContainer _wsEliteStageContainer;
    public WSDropInfoContainer _wsDropInfoContainer;
    public WSAchieveWayInfoContainer _wsAchieveWayInfoContainer;
    public WSPreludeInfoContainer _wsPreludeInfoContainer;
    public WSSceneInfoContainer _wsSceneInfoContainer;
    public WSRpgCityInfoContainer _wsrpgCityInfoContainer;
    public WS3dNpcInfoContainer _ws3dNpcInfoContainer;
    public WSWildBossContainer _wsWildBossContainer;
    public WSFuncIntroContainer _wsFuncIntroContainer;
    public WSVIPInfoContainer _wsVipInfoContainer;
    public WSOpenLevelContainer _wsOpenLevelContainer;
    public WSParamsInfoContainer _wsParamsInfoContainer;
    public WSPubDrawContainer _wsPubDrawContainer;
    public WSLocalNotificationContainer _wsLocalNotificationContainer;
    public WSGuideContainer _wsGuideContainer;
    public WSGuideFormationContainer _wsGuideFormationContainer;
    public WSGuideFormationDragContainer _wsGuideFormationDragContainer;
    public WSComboSkillInfoContainer _wsComboSkillContainer;
    public WSCommonBoxInfoContainer _wsCommonBoxContainer;
    public WSBulletinInfoContainer _wsBulletinInfoContainer;
    public WSCardQualityEffectContainer _wsCardQualityEffectContainer;
    public WSCardUpgradeSoulContainer _wsCardUpgradeSoulContainer;
    public WSConditionContainer _wsConditionContainer;
    public WSDonateInfoContainer _wsDonateInfoContainer;
    public WSGeneralsStarContainer _wsGeneralsStarContainer;
    public WSGeneralsStepInStarContainer _wsGeneralsStepInStarContainer;
    public WSMainMissionInfoContainer _wsMainMissionContainer;

    /// <summary>
    /// Loads every table from Resources config/, then links the tables that read others: the
    /// item fields into equips and chips, skills into bosses, stages into group instances, and
    /// last the display items of each drop (which needs the item tables and the atlases).
    /// </summary>
    public void LoadConfig()
    {
        // The atlases load before any table. LoadAtlas returns null instead of throwing when the
        // prefab is missing.
        _equipAtlas = LoadAtlas("/package_UI/Atlas/EquipAtlas");
        _iconAtlas = LoadAtlas("/package_UI/Atlas/IconAtlas");

        // Each LoadTable call logs a missing table and passes null on. The links between tables
        // are made only in the calls after all loads, so the order of the loads here does not
        // matter.
        _wsItemSharedContainer = WSItemSharedContainer.LoadData(LoadTable("WSItemShared"));
        _wsEquipInfoContainer = WSEquipInfoContainer.LoadData(LoadTable("WSEquipInfo"));
        _wsEquipChipInfoContainer = WSEquipChipInfoContainer.LoadData(LoadTable("WSEquipChipInfo"));
        _wsGeneralChipInfoContainer = WSGeneralChipInfoContainer.LoadData(LoadTable("WSGeneralChipInfo"));
        _wsSoulChipInfoContainer = WSSoulChipInfoContainer.LoadData(LoadTable("WSSoulChipInfo"));
        _wsEquipRecommendContainer = WSEquipRecommendContainer.LoadData(LoadTable("WSEquipRecommendInfo"));
        _wsGeneralInfoContainer = WSGeneralInfoContainer.LoadData(LoadTable("WSGeneralInfo"));
        _wsGeneralNpcContainer = WSGeneralNpcContainer.LoadData(LoadTable("WSGeneralNpcInfo"));
        _wsArmyInfoContainer = WSArmyInfoContainer.LoadData(LoadTable("WSArmyInfo"));
        _wsSkillInfoContainer = WSSkillInfoContainer.LoadData(LoadTable("WSSkillInfo"));
        _wsTalentInfoContainer = WSTalentInfoContainer.LoadData(LoadTable("WSTalentInfo"));
        _wsBuffInfoContainer = WSBuffInfoContainer.LoadData(LoadTable("WSBuffInfo"));
        _wsBuffEffectContainer = WSBuffEffectContainer.LoadData(LoadTable("WSBuffEffectInfo"));
        _wsBossEffectContainer = WSBossEffectInfoContainer.LoadData(LoadTable("WSBossEffectInfo"));
        _wsBossSkillContainer = WSBossSkillContainer.LoadData(LoadTable("WSBossSkillInfo"));
        _wsBossInfoContainer = WSBossInfoContainer.LoadData(LoadTable("WSBossInfo"));
        _wsGroupStageContainer = WSGroupStageContainer.LoadData(LoadTable("WSGroupStage"));
        _wsGroupInstanceContainer = WSGroupInstanceContainer.LoadData(LoadTable("WSGroupInstance"));
        _wsStageUnitContainer = WSStageUnitContainer.LoadData(LoadTable("WSStageUnitInfo"));
        // Common and elite stages use the same container type but come from two tables, so a stage
        // id must be looked up in the right one.
        _wsCommonStageContainer = WSStageInfoContainer.LoadData(LoadTable("WSCommonStage"));
        _wsEliteStageContainer = WSStageInfoContainer.LoadData(LoadTable("WSEliteStage"));
        _wsDropInfoContainer = WSDropInfoContainer.LoadData(LoadTable("WSDropInfo"));
        _wsAchieveWayInfoContainer = WSAchieveWayInfoContainer.LoadData(LoadTable("WSAchieveWayInfo"));
        _wsPreludeInfoContainer = WSPreludeInfoContainer.LoadData(LoadTable("WSPreludeInfo"));
        _wsSceneInfoContainer = WSSceneInfoContainer.LoadData(LoadTable("WSSceneInfo"));
        _wsrpgCityInfoContainer = WSRpgCityInfoContainer.LoadData(LoadTable("WSRpgCityInfo"));
        _ws3dNpcInfoContainer = WS3dNpcInfoContainer.LoadData(LoadTable("WS3dNpcInfo"));
        _wsWildBossContainer = WSWildBossContainer.LoadData(LoadTable("WSWildBoss"));
        _wsFuncIntroContainer = WSFuncIntroContainer.LoadData(LoadTable("WSFuncIntroInfo"));
        _wsVipInfoContainer = WSVIPInfoContainer.LoadData(LoadTable("WSVIPInfo"));
        _wsOpenLevelContainer = WSOpenLevelContainer.LoadData(LoadTable("WSOpenLevelInfo"));
        _wsParamsInfoContainer = WSParamsInfoContainer.LoadData(LoadTable("WSParamsInfo"));
        _wsPubDrawContainer = WSPubDrawContainer.LoadData(LoadTable("WSPubDrawInfo"));
        _wsLocalNotificationContainer = WSLocalNotificationContainer.LoadData(LoadTable("WSLocalNotification"));
        _wsGuideContainer = WSGuideContainer.LoadData(LoadTable("WSGuideInfo"));
        _wsGuideFormationContainer = WSGuideFormationContainer.LoadData(LoadTable("WSGuideFormationInfo"));
        _wsGuideFormationDragContainer = WSGuideFormationDragContainer.LoadData(LoadTable("WSGuideFormationDragInfo"));
        _wsComboSkillContainer = WSComboSkillInfoContainer.LoadData(LoadTable("WSComboSkillInfo"));
        _wsCommonBoxContainer = WSCommonBoxInfoContainer.LoadData(LoadTable("WSCommonBoxInfo"));
        _wsBulletinInfoContainer = WSBulletinInfoContainer.LoadData(LoadTable("WSBulletinInfo"));
        _wsCardQualityEffectContainer = WSCardQualityEffectContainer.LoadData(LoadTable("WSCardQualityEffect"));
        _wsCardUpgradeSoulContainer = WSCardUpgradeSoulContainer.LoadData(LoadTable("WSCardUpgradeSoul"));
        _wsConditionContainer = WSConditionContainer.LoadData(LoadTable("WSConditionInfo"));
        _wsDonateInfoContainer = WSDonateInfoContainer.LoadData(LoadTable("WSDonateInfo"));
        _wsGeneralsStarContainer = WSGeneralsStarContainer.LoadData(LoadTable("WSGeneralsStar"));
        _wsGeneralsStepInStarContainer = WSGeneralsStepInStarContainer.LoadData(LoadTable("WSGeneralsStepInStar"));
        _wsMainMissionContainer = WSMainMissionInfoContainer.LoadData(LoadTable("WSMainMissionInfo"));

        // Equips first: the equip chips take their target equip from it.
        _wsEquipInfoContainer.LoadParentData();
        _wsEquipChipInfoContainer.LoadParentData();
        _wsGeneralChipInfoContainer.LoadParentData();
        _wsSoulChipInfoContainer.LoadParentData();
        _wsCommonBoxContainer.LoadParentData();
        _wsBossInfoContainer.InitData();
        _wsGroupInstanceContainer.InitData();
        // Kept last: it runs after every item table is loaded and linked, and after both atlases
        // are set at the top of this method.
        _wsDropInfoContainer.LoadFinished();
    }

    /// <summary>
    /// Looks under Resources for "config/" plus the name, so "WSBuffInfo" loads
    /// "config/WSBuffInfo". A missing asset or a non-text asset gives null and one error log, not
    /// an exception.
    /// </summary>
    static TextAsset LoadTable(string name)
    {
        TextAsset asset = Resources.Load("config/" + name) as TextAsset;
        if (asset == null)
        {
            Debuger.LogError("config table missing: " + name);
        }
        return asset;
    }

    /// <summary>
    /// Instantiates the prefab through the resource manager and returns its UIAtlas component. The
    /// result is null when nothing was instantiated or the object has no UIAtlas.
    /// </summary>
    static UIAtlas LoadAtlas(string path)
    {
        GameObject obj = PGResouceManage.Instance.InstantiateRes(path, ".prefab", typeof(GameObject), false) as GameObject;
        return obj == null ? null : obj.GetComponent<UIAtlas>();
    }

    /// <summary>
    /// Begins the session of a logged-in role: keeps its id and its town (the city RPGManage
    /// builds), reads back the saved chat history, and asks the server for the player's info,
    /// money, the global settings, the generals, the arena's champion (the town's statue) and the
    /// guides already finished.
    /// </summary>
    public void InitPlayer(long roleId, int rpgCity)
    {
        // The role id is kept twice, on Game and on _playerInfo, and both get the same value.
        _roleID = roleId;
        _playerInfo._roleId = roleId;
        _playerInfo._rpgCity = rpgCity;
        // The chat history is read back before any request goes out.
        ChatManage.Instance.Init();
        // These calls only send. Each reply later fills _playerInfo through the matching case in
        // OnReceiveEvent (player info, money check, global setting, all cards, arena champion,
        // guide init), and nothing here waits for them.
        SendRequestPlayerInfo(false);
        SendRequestPlayerMoney(false);
        SendRequestGlobalSetting(false);
        SendRequest(CMD.CMD_ALL_CARDS, new ixteTro.ShowCardsRequest(), false);
        SendRequest(CMD.ARENA_FIRST_PLAYER, new ixteTro.ArenaFirstPlayerRequest(), false);
        SendRequest(CMD.GUIDE_INIT, new ixteTro.GuideInitRequest(), false);
    }

    //=================收包=================
    /// <summary>
    /// The game's own handling of a message, before the registered delegates get it: the reply
    /// ends its wait; group, mine and pyramid messages go to their receivers; the player's info,
    /// money, the global settings and a level-up are kept, and so are the mails, the friends'
    /// wishes and requests, the current main mission, the daily, branch and achievement missions, the black market
    /// merchant, the gift and seven-day activities, the arena's champion, the finished guides and
    /// the pushed notices, which the town then shows; the card list becomes the player's generals.
    /// </summary>
    void OnReceiveEvent(int cmd, byte[] data)
    {
        // Remove returns true only if cmd was waiting, and it takes out one occurrence. The
        // overlay closes only when the last waiting command is answered. Example: waiting [10,
        // 12]; reply 10 leaves [12] and the overlay stays; reply 12 empties the list and the
        // overlay closes. A reply that was not waited for changes nothing.
        if (_cmdWaitingList.Remove(cmd) && _cmdWaitingList.Count == 0)
        {
            WSWaiting.Instance.Close();
        }

        // These tests rely on each feature's commands lying between its first and last CMD value,
        // both ends included. Commands in these ranges return before the switch, so Game does none
        // of its own handling for them.
        if (cmd >= (int)CMD.GROUP_PLAYER_STATE && cmd <= (int)CMD.GROUP_WILD_BOSS_LIST)
        {
            DeliverToGroupReceiver(cmd, data);
            return;
        }
        if (cmd >= (int)CMD.MINE_ONE && cmd <= (int)CMD.MINE_LOG)
        {
            DeliverToMineReceiver(cmd, data);
            return;
        }
        if (cmd >= (int)CMD.PYRAMID_CODE_CREATE && cmd <= (int)CMD.PYRAMID_GET_REWARD)
        {
            DeliverToPyramidReceiver(cmd, data);
            return;
        }

        // Commands without a case are ignored here. Every case that checks state treats 0 as
        // success and otherwise leaves the kept data unchanged.
        switch ((CMD)cmd)
        {
            case CMD.CMD_GET_PLAYER_INFO:
                {
                    ixteTro.PlayInfoResponse resp = Serializer.Deserialize<ixteTro.PlayInfoResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_GET_PLAYER_INFO, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // Only these fields are overwritten. Anything else in _playerInfo keeps
                        // its value from before.
                        PlayerInfo info = _playerInfo;
                        info._nickName = resp.nickName;
                        info._level = resp.level;
                        info.IconId = resp.icon;
                        info._VIP = resp.vipGrade;
                        info._diamond = resp.diamond;
                        info._dailyStrength = resp.dailyStrength;
                        info._hammer = resp.hammer;
                        info._equipStone = resp.equipStone;
                        info._buyCoinCount = resp.buyMoneyCount;
                        info._signType = resp.signDataType;
                        info._publicChatCount = resp.sendPublicChatCount;
                        info._playerTitleMG._curTitleID = resp.titleId;
                    }
                }
                break;
            case CMD.CMD_PLAYER_MONEY_CHECK:
                {
                    ixteTro.PlayerMoneyResponse resp = Serializer.Deserialize<ixteTro.PlayerMoneyResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_PLAYER_MONEY_CHECK, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // Only these three currencies come with the money check. The other player
                        // info fields stay as the full info reply left them.
                        _playerInfo._diamond = resp.diamond;
                        _playerInfo._dailyStrength = resp.dailyStrength;
                        _playerInfo._hammer = resp.hammer;
                    }
                }
                break;
            case CMD.GLOBAL_SETTING:
                {
                    ixteTro.GlobalSettingResponse resp = Serializer.Deserialize<ixteTro.GlobalSettingResponse>(BytesToStream(data));
                    DebugPort(CMD.GLOBAL_SETTING, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // A new settings object replaces the old one entirely, so a field the
                        // reply omits is not kept from before.
                        PGGlobalSetting setting = new PGGlobalSetting();
                        setting._commDoubleEndTime = resp.CommDoubleEndTime;
                        setting._eliteDoubleEndTime = resp.EliteDoubleEndTime;
                        setting._provingDoubleEndTime = resp.ProvingDoubleEndTime;
                        setting._heroDoubleEndTime = resp.HeroDoubleEndTime;
                        setting._exploreDoubleEndTime = resp.ExploreDoubleEndTime;
                        setting._tacticsDoubleEndTime = resp.TacticsDoubleEndTime;
                        _playerInfo._globalSetting = setting;
                    }
                }
                break;
            case CMD.CMD_ROLE_UPGRADE:
                {
                    // Kept for the battle's end, which shows it, applies it and clears it.
                    _respRoleUpgrade = Serializer.Deserialize<ixteTro.RoleUpgradeResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ROLE_UPGRADE, _respRoleUpgrade, 1);
                }
                break;
            case CMD.MAIL_ALL:
                {
                    ixteTro.EmailListResponse resp = Serializer.Deserialize<ixteTro.EmailListResponse>(BytesToStream(data));
                    DebugPort(CMD.MAIL_ALL, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // The kept list is replaced by the reply's list, and the finished flag
                        // tells readers that the full list has arrived.
                        _playerInfo._mailList = resp.emailInfos;
                        _playerInfo._requestMailListFinished = true;
                    }
                }
                break;
            case CMD.MAIL_RECEIVE:
                {
                    // New mail goes before the mail kept.
                    ixteTro.EmailListResponse resp = Serializer.Deserialize<ixteTro.EmailListResponse>(BytesToStream(data));
                    DebugPort(CMD.MAIL_RECEIVE, resp, 1);
                    // No state check here. The received mails keep their own order at the front:
                    // kept [A, B] plus received [C, D] gives [C, D, A, B].
                    _playerInfo._mailList.InsertRange(0, resp.emailInfos);
                }
                break;
            case CMD.CONTACTS_LIST:
                {
                    ixteTro.FriendListResponse resp = Serializer.Deserialize<ixteTro.FriendListResponse>(BytesToStream(data));
                    DebugPort(CMD.CONTACTS_LIST, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // Only the finished flag is set: this case stores no friend entries.
                        _playerInfo._requestContactsListFinished = true;
                    }
                }
                break;
            case CMD.CONTACTS_WISH_LIST:
                {
                    ixteTro.FriendWishListResponse resp = Serializer.Deserialize<ixteTro.FriendWishListResponse>(BytesToStream(data));
                    DebugPort(CMD.CONTACTS_WISH_LIST, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // The wish list reference is replaced, and the taken and maximum strength
                        // counts come with it.
                        _playerInfo._contactsWishList = resp.friendCardInfos;
                        _playerInfo._getStrengthCount = resp.takeFriendPhyCount;
                        _playerInfo._contactsMax = resp.maxTakeFriendPhyCount;
                        _playerInfo._requestContactsWishListFinished = true;
                    }
                }
                break;
            case CMD.CONTACTS_CONFIRML_LIST:
                {
                    ixteTro.FriendConfirmListResponse resp = Serializer.Deserialize<ixteTro.FriendConfirmListResponse>(BytesToStream(data));
                    DebugPort(CMD.CONTACTS_CONFIRML_LIST, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        _playerInfo._contactsRequestList = resp.friendCardInfos;
                        _playerInfo._requestContactsRequestListFinished = true;
                    }
                }
                break;
            case CMD.MISSION_DAILY:
                {
                    // The day's list replaces the one kept.
                    ixteTro.DailyMissionResponse resp = Serializer.Deserialize<ixteTro.DailyMissionResponse>(BytesToStream(data));
                    DebugPort(CMD.MISSION_DAILY, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // Only the daily list is cleared. If the reply also holds other mission
                        // types, UpdateMissions merges them into their lists without clearing
                        // those.
                        _playerInfo._dailyMissionList.Clear();
                        UpdateMissions(resp.missionInfos);
                    }
                }
                break;
            case CMD.MISSION_DAILY_PUSH:
            // Pushes and single mission replies are merged into the kept lists without a state
            // check and without clearing anything.
            case CMD.RECEIVE_MISSION:
                {
                    ixteTro.MissionResponse resp = Serializer.Deserialize<ixteTro.MissionResponse>(BytesToStream(data));
                    DebugPort((CMD)cmd, resp, 1);
                    UpdateMissions(resp.missionInfos);
                }
                break;
            case CMD.STORE_CHECK_STATE:
            case CMD.STORE_BLACK_BUSINESSMAN:
                {
                    // The black market merchant: when he comes the town tells the player once.
                    ixteTro.StoreCheckStateResponse resp = Serializer.Deserialize<ixteTro.StoreCheckStateResponse>(BytesToStream(data));
                    DebugPort((CMD)cmd, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        PlayerInfo info = _playerInfo;
                        // Traced: merchant was away and the reply is open → true; already
                        // announced (flag false) and still open → stays false; flag still true and
                        // open → stays true until cleared; closed → false. _blackBusinessman is
                        // updated only after this test, which reads its old value.
                        info._blackBusinessmanJustAppear = resp.isOpen && (info._blackBusinessmanJustAppear || !info._blackBusinessman);
                        info._blackBusinessman = resp.isOpen;
                    }
                }
                break;
            case CMD.ACTIVITY_GIFT_INIT:
                {
                    ixteTro.ActivityGiftInitResponse resp = Serializer.Deserialize<ixteTro.ActivityGiftInitResponse>(BytesToStream(data));
                    DebugPort(CMD.ACTIVITY_GIFT_INIT, resp, 1);
                    // GiftInfo gives null on failure or when the gift is off, so the kept gift is
                    // removed in both cases.
                    _playerInfo._activityInfo._giftInfo = GiftInfo(resp);
                }
                break;
            case CMD.ACTIVITY_VIP_GIFT_INIT:
                {
                    ixteTro.ActivityGiftInitResponse resp = Serializer.Deserialize<ixteTro.ActivityGiftInitResponse>(BytesToStream(data));
                    DebugPort(CMD.ACTIVITY_VIP_GIFT_INIT, resp, 1);
                    _playerInfo._activityInfo._vipGiftInfo = GiftInfo(resp);
                }
                break;
            case CMD.ACTIVITY_SEVEN_INIT:
                {
                    // No seven-day activity while it is not on.
                    ixteTro.ActivitySevenInitResponse resp = Serializer.Deserialize<ixteTro.ActivitySevenInitResponse>(BytesToStream(data));
                    DebugPort(CMD.ACTIVITY_SEVEN_INIT, resp, 1);
                    // Starts as null so that a failed reply or a closed activity clears any
                    // seven-day info kept before.
                    PGActivitySevenInfo seven = null;
                    if (resp.messageResponse.state == 0 && resp.isOpen)
                    {
                        seven = new PGActivitySevenInfo();
                        seven._awardCount = resp.awardCount;
                    }
                    _playerInfo._activityInfo._sevenInfo = seven;
                }
                break;
            case CMD.ARENA_FIRST_PLAYER:
                {
                    ixteTro.ArenaFirstPlayerResponse resp = Serializer.Deserialize<ixteTro.ArenaFirstPlayerResponse>(BytesToStream(data));
                    DebugPort(CMD.ARENA_FIRST_PLAYER, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // Replaced only on success. A failed reply keeps the previous champion.
                        _playerInfo._arenaFirstPlayerInfo = resp.role;
                    }
                }
                break;
            case CMD.GUIDE_INIT:
                {
                    ixteTro.GuideInitResponse resp = Serializer.Deserialize<ixteTro.GuideInitResponse>(BytesToStream(data));
                    DebugPort(CMD.GUIDE_INIT, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // The guide manager gets the server's list of finished guide ids as it
                        // comes.
                        _playerInfo._guideManage.SetFinishList(resp.guideIds);
                    }
                }
                break;
            case CMD.NOTICE:
            case CMD.NOTICE_ROLL:
                {
                    // Kept for the notice strip of its type; a bulletin the table lacks is dropped.
                    ixteTro.NoticeResponse resp = Serializer.Deserialize<ixteTro.NoticeResponse>(BytesToStream(data));
                    DebugPort((CMD)cmd, resp, 1);
                    // The notice is built before the table check, so an unknown bulletin id just
                    // leaves it unused.
                    CBulletinInfo notice = new CBulletinInfo();
                    notice._baseInfo = _wsBulletinInfoContainer.GetPrototype(resp.bulletinId);
                    notice._type = resp.type;
                    notice._param.AddRange(resp.param);
                    if (notice._baseInfo != null)
                    {
                        _bulletinList.Add(notice);
                    }
                }
                break;
            case CMD.CMD_ALL_CARDS:
                {
                    ixteTro.ShowCardsResponse resp = Serializer.Deserialize<ixteTro.ShowCardsResponse>(BytesToStream(data));
                    DebugPort(CMD.CMD_ALL_CARDS, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // The generals are rebuilt from scratch. Earlier GeneralInfo objects are
                        // not updated, so anything still holding one keeps old values.
                        _playerInfo._generalList.Clear();
                        foreach (ixteTro.OfficerInfo card in resp.officerInfos)
                        {
                            GeneralInfo general = new GeneralInfo();
                            general._gID = card.officerId;
                            general._baseGeneralID = card.dataId;
                            general._baseGeneralInfo = _wsGeneralInfoContainer.GetPrototype(card.dataId);
                            general._level = card.level;
                            general._star = card.star;
                            general._rankLevel = card.qLevel;
                            // The server's position number is cast straight to GeneralPosition.
                            general._position = (GeneralPosition)card.position;
                            _playerInfo._generalList.Add(general);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Each daily, branch or achievement mission given takes the place of the one of its id in the
    /// list of its type, or is added to it. The main mission entry is the player's current step,
    /// whether it is finished and its award; the town moves on to the next step of the table once
    /// the award was shown.
    /// </summary>
    void UpdateMissions(List<ixteTro.ProtoMissionInfo> infos)
    {
        // Entries are applied in reply order, so a later entry with the same id overrides an
        // earlier one.
        foreach (ixteTro.ProtoMissionInfo info in infos)
        {
            switch (info.type)
            {
                case ixteTro.MissionType.dailyMission:
                    UpdateMission(_playerInfo._dailyMissionList, info);
                    break;
                case ixteTro.MissionType.otherMission:
                    UpdateMission(_playerInfo._otherMissionList, info);
                    break;
                case ixteTro.MissionType.achievementMission:
                    UpdateMission(_playerInfo._achievementMissionList, info);
                    break;
                case ixteTro.MissionType.mainMission:
                    // The kept main mission object is changed in place. Its next step comes from
                    // the table's GetNext for the same id, not from the reply.
                    CMainMission mission = _playerInfo._mainMissionInfo;
                    mission._baseData = _wsMainMissionContainer.GetPrototype(info.id);
                    mission._nextData = _wsMainMissionContainer.GetNext(info.id);
                    mission._isFinish = info.isFinish;
                    mission.dropResult = info.dropResult;
                    break;
            }
        }
    }

    /// <summary>
    /// Finds the mission by id, or adds a new T with only its id set, then copies the finished
    /// flag. Other fields of an existing entry are left alone. Example: list [5 unfinished] and
    /// info id 5 finished gives [5 finished]; info id 7 appends a new entry 7.
    /// </summary>
    static void UpdateMission<T>(List<T> list, ixteTro.ProtoMissionInfo info) where T : CMissionBase, new()
    {
        T mission = list.Find(delegate(T m) { return m._id == info.id; });
        if (mission == null)
        {
            mission = new T();
            mission._id = info.id;
            list.Add(mission);
        }
        mission._isFinish = info.isFinish;
    }

    /// <summary>
    /// The gift on sale, or null while it is not on.
    /// </summary>
    static PGActivityGiftInfo GiftInfo(ixteTro.ActivityGiftInitResponse resp)
    {
        // Null for a failed reply as well as for a gift that is not on. Only the remaining count
        // is kept.
        if (resp.messageResponse.state != 0 || !resp.isOpen)
        {
            return null;
        }
        PGActivityGiftInfo info = new PGActivityGiftInfo();
        info._leftCount = resp.leftCount;
        return info;
    }

    /// <summary>
    /// Called by the socket, on its own thread or the connecting one: the status is taken at once,
    /// what follows from it waits for UpdateSocketStatus on the frame thread.
    /// </summary>
    public void OnSocketStatus(int tag, SocketStatus state)
    {
        // Locked because the socket calls this off the frame thread. _socketConnect shows only the
        // latest status, while the queue keeps them all.
        lock (_queuedEventsLocker)
        {
            _socketConnect = state == SocketStatus.SOCKET_STATUS_CONNECTED ?
                SocketConnectStatus.SOCKET_CONNECT_SUCCESS : SocketConnectStatus.SOCKET_CONNECT_FAIL;
            _queuedStatus.Enqueue(state);
        }
    }

    /// <summary>
    /// A failed or lost connection drops the socket, so that CreateSocket can open a new one, ends
    /// every wait and tells the player.
    /// </summary>
    void UpdateSocketStatus()
    {
        SocketStatus[] changes;
        lock (_queuedEventsLocker)
        {
            // The statuses are copied and the queue cleared under the lock, and handled after it
            // is released, so dialogs and logging never run while the socket thread is blocked. A
            // status that arrives during handling waits for the next call.
            changes = _queuedStatus.ToArray();
            _queuedStatus.Clear();
        }
        foreach (SocketStatus state in changes)
        {
            // A successful connect is only logged. Waits and the socket are left as they are.
            if (state == SocketStatus.SOCKET_STATUS_CONNECTED)
            {
                Debuger.Log("socket connected " + _curIpAddress + ":" + _curPort);
                continue;
            }
            // Any other status counts as a failure. The first text is used for
            // SOCKET_STATUS_CONNECT_FAIL and the second for every other status. Two failures
            // queued together open two dialogs.
            _socket = null;
            // Every waiting command is dropped at once, since no replies will come on this socket,
            // and the overlay is closed without waiting for the count.
            _cmdWaitingList.Clear();
            WSWaiting.Instance.Close();
            string text = state == SocketStatus.SOCKET_STATUS_CONNECT_FAIL ? "连接服务器失败" : "与服务器的连接已断开";
            Debuger.LogWarning(text + " " + _curIpAddress + ":" + _curPort);
            // The Chinese text is both the log message and the key passed to Language.Get for the
            // dialog.
            WSMessageDlg.DoModal(Language.Get(text), false);
        }
    }

    /// <summary>
    /// Logs a message sent (type 0) or received (type 1) when Global.LOG is on.
    /// </summary>
    public static void DebugPort(CMD cmd, object obj, int type = 0)
    {
        if (!Global.LOG)
        {
            return;
        }
        // Example: DebugPort(CMD.MAIL_ALL, resp, 1) logs "<-- MAIL_ALL(n) EmailListResponse",
        // where n is the command's number. With type 0 the arrow is "-->". A null object logs
        // "null" in place of the type name.
        Debuger.Log((type == 1 ? "<-- " : "--> ") + cmd + "(" + (int)cmd + ") " + (obj == null ? "null" : obj.GetType().Name));
    }

    /// <summary>
    /// This device's clock in milliseconds since 1970 (UTC), the unit of the server's time stamps.
    /// </summary>
    public long getTimeTag()
    {
        // Server time stamps are compared against this value, so it follows the device clock, not
        // the server's.
        return WSTools.CurTimeForJava();
    }

    /// <summary>
    /// Whether the stage is the one the current main mission sends the player to fight.
    /// </summary>
    public bool isStageEqualCurMission(int stageId)
    {
        // Without a main mission or its table row, no stage counts as the current one.
        CMainMission mission = _playerInfo._mainMissionInfo;
        if (mission == null || mission._baseData == null)
        {
            return false;
        }
        // True only for battle-type missions whose parameter is this stage id. Other mission types
        // never match, even if their parameter equals the id.
        return mission._baseData._type == WSMissionType.BATTLE && mission._baseData._typeParam == stageId;
    }

    /// <summary>
    /// Pyramid rewards are shown in id order.
    /// </summary>
    public int SortByRewardInfo(ixteTro.RewardInfo a, ixteTro.RewardInfo b)
    {
        // Ascending by id, in the comparison form List.Sort accepts. Equal ids give 0, so their
        // order is not fixed.
        return a.id.CompareTo(b.id);
    }

    //=================奖励与对话=================
    /// <summary>
    /// Opens the award window with the title and everything in the drop; callback runs when it
    /// closes.
    /// </summary>
    public void ShowAwardUI(string title, ixteTro.DropResult dropResult, OnDelegateWithNoArgs callback)
    {
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Award", ".prefab", typeof(GameObject), false);
        // The window is a child of the centre anchor as a default-type page.
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        // All four flags are on, so the window shows money, items, equips, generals and
        // experience.
        go.GetComponent<UIAwardManage>().Init(title, GetDropList(dropResult, true, true, true, true), callback);
    }

    /// <summary>
    /// Plays the talk with that id; callback runs when it ends.
    /// </summary>
    public void ShowTalkUI(int talkId, OnDelegateWithNoArgs callback, bool hideMainUI, bool inBattle = false,
                           bool canSkip = true, bool autoPlay = false, float autoTime = -1f)
    {
        // Only forwards to PGTalkManage with the same arguments, including the defaults of this
        // method.
        PGTalkManage.ShowTalkUI(talkId, callback, hideMainUI, inBattle, canSkip, autoPlay, autoTime);
    }

    /// <summary>
    /// The display items of a drop: its money (with showMoney), items and equips (showItems),
    /// generals (showGenerals) and the role's experience (showExp). Null gives an empty list.
    /// </summary>
    public List<DropItem> GetDropList(ixteTro.DropResult dropResult, bool showMoney, bool showItems, bool showGenerals, bool showExp)
    {
        // A new list on every call, so callers can change it freely.
        List<DropItem> list = new List<DropItem>();
        if (dropResult == null)
        {
            return list;
        }
        if (showMoney)
        {
            // Money entries come first in this fixed order, and any amount of 0 or less is
            // skipped, so a drop with only items gives no money entries.
            AddMoneyItem(list, dropResult.diamond, "钻石", "icon_diamond");
            AddMoneyItem(list, dropResult.hammer, "治世之锤", "icon_hammer");
            AddMoneyItem(list, dropResult.cardSoul, "将魂", "icon_card_soul");
            AddMoneyItem(list, dropResult.honor, "荣誉", "icon_honor");
            AddMoneyItem(list, dropResult.prestige, "声望", "icon_prestige");
            AddMoneyItem(list, dropResult.contribute, "贡献", "icon_contribute");
            AddMoneyItem(list, dropResult.armyProvision, "军粮", "icon_army_provision");
            AddMoneyItem(list, dropResult.wraithStone, "魂石", "icon_wraith_stone");
            AddMoneyItem(list, dropResult.ladderStone, "天梯石", "icon_ladder_stone");
            AddMoneyItem(list, dropResult.dailyStrength, "体力", "icon_strength");
        }
        if (showExp)
        {
            // Experience is listed after money and before items, and like money it is skipped when
            // 0 or less.
            AddMoneyItem(list, dropResult.roleExp, "经验", "icon_exp");
        }
        if (showItems)
        {
            foreach (ixteTro.ItemInfo info in dropResult.itemInfos)
            {
                // Items carry their reply count, while each equip and each general is one entry
                // with count 1, so two equal equips show as two entries.
                AddDropItem(list, info.itemId, info.count);
            }
            foreach (ixteTro.EquipInfo info in dropResult.equipInfos)
            {
                AddDropItem(list, info.itemId, 1);
            }
        }
        if (showGenerals)
        {
            foreach (ixteTro.OfficerInfo info in dropResult.officerInfos)
            {
                AddDropItem(list, info.itemId, 1);
            }
        }
        return list;
    }

    /// <summary>
    /// An item id with no display info is skipped silently, so the list can be shorter than the
    /// drop.
    /// </summary>
    void AddDropItem(List<DropItem> list, int itemId, int count)
    {
        DropItem item = GetItemDisplayInfo(itemId);
        if (item != null)
        {
            item.count = count;
            list.Add(item);
        }
    }

    /// <summary>
    /// Money has no row in the item table: it shows like a coin item, purple, with its own icon.
    /// </summary>
    void AddMoneyItem(List<DropItem> list, int count, string name, string icon)
    {
        // Zero or negative amounts add nothing.
        if (count <= 0)
        {
            return;
        }
        // This row is built fresh on every call, not taken from the table. Its name is localized
        // through Language.Get, and only type, name and icon are set.
        WSItemShared baseItem = new WSItemShared();
        baseItem._iType = ixteTro.ItemType.coin;
        baseItem._name = Language.Get(name);
        baseItem._icon = icon;
        DropItem item = new DropItem();
        item._itemType = ixteTro.ItemType.coin;
        item._atlas = _equipAtlas;
        // Money always shows with the purple background and frame, whatever the amount.
        item.background = Global.GetIconBackground(QualityType.QUALITY_TYPE_PURPLE);
        item.icon = icon;
        item.frame = Global.GetIconFrame(QualityType.QUALITY_TYPE_PURPLE);
        item._quality = QualityType.QUALITY_TYPE_PURPLE;
        item._baseItem = baseItem;
        item.count = count;
        list.Add(item);
    }

    /// <summary>
    /// The items a drop table can give, for showing; an unknown drop gives an empty list.
    /// </summary>
    public List<DropItem> GetItemSharedListByDropId(int dropId)
    {
        // An unknown drop id gives a new empty list, not null.
        WSDropInfo info = _wsDropInfoContainer.GetPrototype(dropId);
        if (info == null)
        {
            return new List<DropItem>();
        }
        // A new list is returned, so adding or removing entries does not touch the table's list.
        // The DropItem objects inside are still the table's own.
        return new List<DropItem>(info._baseItemList);
    }
}
