/// <summary>
/// 这个未来是自动生成的, 用于与服务器对应的协议列表
/// </summary>
public enum CMD
{
    /// <summary>
    /// Values are the command numbers carried on the wire, so renumbering or reusing a value
    /// desynchronises client and server; order in this list carries no meaning.
    /// </summary>
    Test = 100,

    /// <summary>
    /// 创建角色
    /// </summary>
    CMD_CREATE_ROLE = 1001,
    /// <summary>
    /// 获取玩家基本信息
    /// </summary>
    CMD_GET_PLAYER_INFO = 1002,
    /// <summary>
    /// 登陆游戏
    /// </summary>
    CMD_LOGIN = 1003,
    /// <summary>
    /// 排队计数通知
    /// </summary>
    CMD_QUEUE_INFO = 1015,
    /// <summary>
    /// 点击屏幕进行移动
    /// </summary>
    CMD_ROLE_MOVE = 1004,
    /// <summary>
    /// 移动停止
    /// </summary>
    CMD_ROLE_MOVE_STOP = 1005,
    /// <summary>
    /// 进入房间
    /// </summary>
    CMD_ROLE_INTO_ROOM = 1006,
    /// <summary>
    /// 离开房间
    /// </summary>
    CMD_ROLE_LEAVE_ROOM = 1007,
    /// <summary>
    /// 切换场景
    /// </summary>
    CMD_CHANGE_SCENE = 1008,
    /// <summary>
    /// 同场景内其他角色的移动方向数据
    /// </summary>
    CMD_OTHER_ROLE_MOVE_INFO = 1009,
    /// <summary>
    /// 自己进入房间
    /// </summary>
    CMD_SELF_INTO_ROOM = 1010,
    /// <summary>
    /// 自己离开房间
    /// </summary>
    CMD_SELF_LEAVE_ROOM = 1011,
    /// <summary>
    /// 升级
    /// </summary>
    CMD_ROLE_UPGRADE = 1012,
    /// <summary>
    /// 修改角色名
    /// </summary>
    CMD_ROLE_MODIFY_USERNAME = 1013,
    /// <summary>
    /// 修改头像
    /// </summary>
    CMD_ROLE_MODIFY_ICON = 1032,
    /// <summary>
    /// 账号在其他地方登陆
    /// </summary>
    ACCOUNT_LOGIN_OTHER_PLACE = 1014,
    /// <summary>
    /// 购买体力
    /// </summary>
    CMD_BUY_STRENGTH = 1020,
    /// <summary>
    /// 购买银币
    /// </summary>
    CMD_BUY_COIN = 1021,
    /// <summary>
    /// 获取签到信息
    /// </summary>
    CMD_SIGN_LIST = 1030,
    /// <summary>
    /// 点击签到
    /// </summary>
    CMD_SIGN = 1031,
    /// <summary>
    /// 支付查询
    /// </summary>
    CMD_PLAYER_MONEY_CHECK = 1040,
    /// <summary>
    /// 获取其他玩家信息
    /// </summary>
    CMD_ROLE_OTHER_INFO = 1041,
    /// <summary>
    /// 收到push的银币
    /// </summary>
    CMD_PUSH_COIN = 1101,

    /// 战斗模块
    /// <summary>
    /// 获取战斗位置
    /// </summary>
    CMD_GET_FORMATION = 2001,
    /// <summary>
    /// 设置战斗位置(负责上阵武将)
    /// </summary>
    CMD_SAVE_FORMATION = 2002,
    /// <summary>
    /// 请求战斗数据
    /// </summary>
    CMD_PVE_START = 2003,
    /// <summary>
    /// 怒气变化等buffer
    /// </summary>
    CMD_FIGHT_INFO_CHANGE = 2004,
    /// <summary>
    /// 效果开始通知
    /// </summary>
    CMD_BUFF_START = 2005,
    /// <summary>
    /// 效果结束通知
    /// </summary>
    CMD_BUFF_END = 2006,
    /// <summary>
    /// 死亡通知
    /// </summary>
    CMD_FIGHT_UNIT_DEAD = 2007,
    /// <summary>
    /// 战斗结束通知
    /// </summary>
    CMD_FIGHT_END = 2008,
    /// <summary>
    /// 连击效果通知
    /// </summary>
    COMBO_SKILL_VALUE = 2009,
    /// <summary>
    /// 效果技能释放buff
    /// </summary>
    CMD_RELEASE_BUFF = 2010,
    /// <summary>
    /// 连击技能暂停结束
    /// </summary>
    CMD_PAUSE_END = 2011,
    /// <summary>
    /// Quick one-on-one fight; kept beside the other battle commands in the 2000 range.
    /// </summary>
    CMD_ONE_ON_ONE = 2012,//碾压交流快速战斗
    CMD_SPECIAL_EFFECT = 2013,//循环战斗致死伤害
    /// <summary>
    /// AI释放主动技能
    /// </summary>
    CMD_AI_SKILL = 2014,
    /// <summary>
    /// PVP请求开启战斗
    /// </summary>
    CMD_PVP_REQ = 2015,
    /// <summary>
    /// 更改PVP战斗阵型
    /// </summary>
    CMD_PVP_FORMATION = 2016,
    /// <summary>
    /// PVP请求准备
    /// </summary>
    CMD_PVP_READY = 2017,
    /// <summary>
    /// PVP请求开启战斗
    /// </summary>
    CMD_PVP_START = 2018,
    /// <summary>
    /// PVP对方离线
    /// </summary>
    CMD_PVP_OFFLINE = 2019,
    /// <summary>
    /// 敌人上下场
    /// </summary>
    CMD_PVP_ENEMY_CHANGE = 2020,
    /// <summary>
    /// 敌人释放技能
    /// </summary>
    CMD_PVP_ENEMY_SKILL = 2021,
    /// <summary>
    /// 服务器结束连击停留通知
    /// </summary>
    CMD_END_PAUSE = 2022,
    /// <summary>
    /// 自动战斗开始协议
    /// </summary>
    AUTO_FIGHT_BEGIN = 2023,
    /// <summary>
    /// 自动战斗结束协议
    /// </summary>
    AUTO_FIGHT_END = 2024,
    /// <summary>
    /// Combo skill release in a battle; AI_COMBO_SKILL below is the monster-fight counterpart.
    /// </summary>
    RELEASE_COMBO_SKILL = 2025,//连击技
    AI_COMBO_SKILL = 2026,//打怪连击技通知
    /// <summary>
    /// pvp加载完成
    /// </summary>
    PVP_FIGHT_LOAD_FINISH = 2027,
    /// <summary>
    /// pvp双方加载完成
    /// </summary>
    PVP_FIGHT_ALL_LOAD_FINISH = 2028,
    /// <summary>
    /// 对方释放连击技
    /// </summary>
    PVP_OTHER_COMBO_SKILL = 2029,
    /// <summary>
    /// 获取竞技场防守阵型
    /// </summary>
    ARENA_FORMATION_GET = 2030,
    /// <summary>
    /// 设置竞技场防守阵型
    /// </summary>
    ARENA_FORMATION_SET_UP = 2031,
    /// <summary>
    /// 战场缩略图
    /// </summary>
    FIGHT_IMAGE = 2032,
    /// <summary>
    /// 取消匹配
    /// </summary>
    PVP_CANCEL = 2033,
    /// <summary>
    /// 认输
    /// </summary>
    FIGHT_GIVE_UP = 2034,

    /// 武将模块
    /// <summary>
    /// 卡牌列表
    /// </summary>
    CMD_ALL_CARDS = 3001,
    /// <summary>
    /// Single-card counterpart to CMD_ALL_CARDS.
    /// </summary>
    CMD_ONE_CARD = 3002,
    /// <summary>
    /// 获取当前阵容协议(包涵坐骑)
    /// </summary>
    CMD_GET_TEAM = 3003,
    /// <summary>
    /// 武将换阵
    /// </summary>
    CMD_TEAM_CHANGE = 3004,
    /// <summary>
    /// 武将换坐骑位
    /// </summary>
    CMD_ACCOMPANY_CHANGE = 3005,
    /// <summary>
    /// 武将（符将）分解
    /// </summary>
    CMD_GENERAL_RESOLVE = 3006,
    /// <summary>
    /// 武将升级
    /// </summary>
    CMD_CARD_UPGRADE = 3007,
    /// <summary>
    /// 武将升品
    /// </summary>
    CMD_UP_QUALITY = 3008,
    /// <summary>
    /// 武将合成
    /// </summary>
    CMD_CARD_COMPOSE = 3009,
    /// <summary>
    /// Card drawing and pub commands share the 3000 hero range with the famous-general upgrades
    /// that follow.
    /// </summary>
    DRAW_CARD = 3010,
    GET_PUB_INFO = 3011,
    FAMOUS_ALL = 3012,
    FAMOUS_UPGRADE = 3013,
    FAMOUS_QUICK_UPGRADE = 3014,
    /// <summary>
    /// 卡牌升星
    /// </summary>
    CMD_CARD_UPGRADE_STAR = 3020,
    /// <summary>
    /// 卡牌进阶
    /// </summary>
    CMD_CARD_UPGRADE_STEP_IN_STAR = 3021,

    /// 装备模块
    /// <summary>
    /// 所有装备道具
    /// </summary>
    CMD_ALL_ITEMS = 4001,
    /// <summary>
    /// Single-equipment and single-item counterparts to CMD_ALL_ITEMS.
    /// </summary>
    CMD_ONE_EQUIP = 4002,
    CMD_ONE_ITEM = 4003,
    /// <summary>
    /// 装备精炼，材料装备
    /// </summary>
    CMD_EQUIP_UPGRADE_BY_EQUIP = 4004,
    /// <summary>
    /// 装备升级，材料书籍
    /// </summary>
    CMD_EQUIP_UPGRADE_BY_BOOK = 4005,
    /// <summary>
    /// 装备合成
    /// </summary>
    CMD_COMPOSE_EQUIP = 4006,
    /// <summary>
    /// 出售装备
    /// </summary>
    CMD_SELL_EQUIP = 4007,
    /// <summary>
    /// 出售道具
    /// </summary>
    CMD_SELL_ITEM = 4008,
    /// <summary>
    /// }开宝箱 根据道具表但TYPE类型为5对象type
    /// </summary>
    CMD_OPEN_BOX = 4010,
    /// <summary>
    /// 出售列表中物品
    /// </summary>
    CMD_SELL_ALL = 4011,
    /// <summary>
    /// 装备分解按钮
    /// </summary>
    CMD_EQUIP_RECONVER = 4012,
    /// <summary>
    /// 武将重新分解按钮
    /// </summary>
    CMD_GENERALS_CHIP_RECONVER = 4013,
    /// <summary>
    /// Declared out of numeric order; 4009 and 4015 sit between 4013 and 4014, so look values up by
    /// number, not position.
    /// </summary>
    CMD_ITEM_USE = 4015,//单个道具出售或使用
    CMD_EQUIP_CHANGE = 4009,//装备一键替换按钮
    /// <summary>
    /// 装备精炼
    /// </summary>
    CMD_EQUIP_REFINE = 4014,

    #region 副本相关协议
    /// <summary>
    /// Common and elite stage lists; the rest of this region is numbered out of order (5006, 5004,
    /// 5005, 5003).
    /// </summary>
    CMD_ALL_COMMON_INSTANCE = 5001,
    CMD_ALL_ELITE_INSTANCE = 5002,
    /// <summary>
    /// 精英副本购买次数
    /// </summary>
    CMD_ELITE_BUY_COUNT = 5006,
    /// <summary>
    /// 星级宝箱
    /// </summary>
    CMD_STAR_AWARD = 5004,
    /// <summary>
    /// Quick fight for a cleared stage.
    /// </summary>
    CMD_QUICK_FIGHT = 5005,

    /// <summary>
    /// 英雄副本信息
    /// </summary>
    CMD_HERO_INSTANCE = 5003,

    /// <summary>
    /// 英雄副本购买次数
    /// </summary>
    CMD_HERO_BUY_COUNT = 5007,
    /// <summary>
    /// 普通副本扫荡券
    /// </summary>
    CMD_STAR_COMMON_RANK = 5008,
    /// <summary>
    /// 精英副本扫荡券
    /// </summary>
    CMD_STAR_ELITE_RANK = 5009,
    #endregion
	#region 兵法模块
    /// <summary>
    /// 6004 is not assigned here, so adding a command there needs a matching server value.
    /// </summary>
    CMD_ALL_TECHNOLOGY = 6001,
    CMD_TECH_STRENGTHEN = 6002,
    CMD_TECH_UPGRADE = 6003,
    CMD_TECH_RESET_BY_DIAMOND = 6005,
    #endregion
	#region 封地
    /// <summary>
    /// Fief commands run 7001 to 7014 without gaps.
    /// </summary>
    FIEF_GET_ALL = 7001,
    FIEF_NPC_FIGHT = 7002,
    FIEF_SOW_SEED = 7003,
    FIEF_REMOVE_SEED = 7004,
    FIEF_GAIN = 7005,
    FIEF_SEARCH = 7006,
    FIEF_DEFEND_RECORD = 7007,
    FIEF_ROB_FIGHT = 7008,
    FIEF_ROB_RESULT = 7009,
    FIEF_SHARE = 7010,
    FIEF_RED_PACKET_LIST = 7011,
    FIEF_CHACK_PACKET_DETAIL = 7012,//查看一个红包详情
    FIEF_ROB_PACKET = 7013,//抢一个红包
    FIEF_PUSH_PACKET = 7014,//新的红包
    #endregion
	#region 任务
    /// <summary>
    /// Main mission commands; 8004 and 8005 cover missions from other systems.
    /// </summary>
    MAIN_MISSION_TALK_FINISH = 8001,

    MAIN_MISSION = 8002,

    RECEIVE_MISSION = 8003,

    /// <summary>
    /// 获得玩家所有的其他系统的任务
    /// </summary>
    GET_ALL_OTHER_MISSION = 8004,
    /// <summary>
    /// 请求领取任务
    /// </summary>
    OTHER_MISSION_REWARD = 8005,

    /// <summary>
    /// Daily missions: list, reward claim, and a server push.
    /// </summary>
    MISSION_DAILY = 8006,
    MISSION_DAILY_REWARD = 8007,
    MISSION_DAILY_PUSH = 8008,
    #endregion
	#region 竞技场
    /// <summary>
    /// Arena commands; 9019 is unassigned, ARENA_FIRST_PLAYER jumps to 9020.
    /// </summary>
    ARENA_INIT = 9001,
    ARENA_CHANGE_ENEMY = 9002,//更换对手
    ARENA_BATTLE = 9003,
    ARENA_RANK_LIST = 9004,
    ARENA_RECORD = 9005,
    ARENA_BATTLE_RESULT = 9006,
    ARENA_RESET_CD = 9007,
    ARENA_BUY_COUNT = 9008,
    ARENA_NEED_REFRESH = 9009,

    /// <summary>
    /// Sky ladder matchmaking, including its own heartbeat separate from CMD_HEART_BEAT.
    /// </summary>
    SKY_LADDER_SEARCH = 9010,
    SKY_LADDER_SEARCH_CANCEL = 9011,
    SKY_LADDER_SEARCH_SUCCESS = 9012,
    SKY_LADDER_RANK = 9013,
    /// <summary>
    /// 获取天梯信息
    /// </summary>
    SKY_LADDER_INIT = 9014,
    SKY_LADDER_BATTLE_RESULT = 9015,
    SKY_LADDER_BUY_MATCH_COUNT = 9016,
    SKY_LADDER_HEART_BEAT = 9017,
    SKY_LADDER_LOCAL_RANK = 9018,

    ARENA_FIRST_PLAYER = 9020,
    #endregion
	#region 邮件模块
    /// <summary>
    /// Mail commands run 10001 to 10005.
    /// </summary>
    MAIL_ALL = 10001,
    MAIL_READ = 10002,
    MAIL_GET_EXTRA = 10003,
    MAIL_RECEIVE = 10004,
    MAIL_DELETE = 10005,
    #endregion
	#region 商店模块
    /// <summary>
    /// Store values are declared out of numeric order; grocery commands jump to 11010.
    /// </summary>
    STORE_CHECK = 11003,
    STORE_REFRESH = 11001,
    STORE_BUY = 11002,
    STORE_CHECK_STATE = 11005,
    STORE_BLACK_BUSINESSMAN = 11004,
    STORE_GROCERY_LIST = 11010,//杂货铺列表获取
    STORE_GROCERY_PURCHASE = 11011,//购买
    #endregion
	#region 历练模块
    /// <summary>
    /// Proving commands run 12001 to 12004.
    /// </summary>
    PROVING_LIST = 12001,
    PROVING_FIGHT = 12002,
    PROVING_COUNT_BUY = 12003,
    PROVING_STAGE_WIPE = 12004,
    #endregion
	#region 战术
    /// <summary>
    /// Uses the 5000 stage range although declared after the 12000 block; must not collide with
    /// stage commands.
    /// </summary>
    TACTICS_LIST = 5010,
    TACTICS_BUY_COUNT = 5011,
    #endregion
	#region 新手引导
    /// <summary>
    /// Tutorial init and finish.
    /// </summary>
    GUIDE_INIT = 13001,
    GUIDE_FINISH = 13002,
    #endregion
	#region 游戏公告
    /// <summary>
    /// NOTICE_ROLL uses 19001, outside the 14000 notice range.
    /// </summary>
    NOTICE = 14001,
    NOTICE_ROLL = 19001,
    #endregion
	#region 探索
    /// <summary>
    /// Explore commands run 16001 to 16010 without gaps.
    /// </summary>
    EXPLORE_INIT = 16001,
    EXPLORE_CONFIRM = 16002,
    EXPLORE_GET_FORMATION = 16003,
    EXPLORE_SAVE_FORMATION = 16004,
    EXPLORE_CHANGE_GUIDE = 16005,
    EXPLORE_RESET = 16006,
    EXPLORE_FIGHT = 16007,
    EXPLORE_OPEN_BOX = 16008,
    EXPLORE_BUY_COUNT = 16009,
    EXPLORE_BUY_ITEM = 16010,
    #endregion
	#region VIP特权礼包
    /// <summary>
    /// VIP gift values 15001 and 15002 sit numerically before the 16000 explore block declared
    /// above.
    /// </summary>
    VIP_GIFT_LIST = 15001,
    VIP_GIFT_BUY = 15002,
    #endregion
	#region 聊天
    /// <summary>
    /// Chat values are declared out of order; 17002 is sending a message.
    /// </summary>
    CHANNEL_SHIELD_LIST = 17001,
    CHANNEL_SHIELD_PLAYER = 17003,
    CHANNEL_UNSHIELD_PLAYER = 17004,
    CHANNEL_SEND_CHAT = 17002,
    CHANNEL_PUBLIC_COUNT = 17005,
    #endregion
	#region 好友
    /// <summary>
    /// Friend commands are declared out of numeric order, 18001 to 18014.
    /// </summary>
    CONTACTS_LIST = 18001,//好友列表
    CONTACTS_WISH_LIST = 18002,//许愿列表
    CONTACTS_CONFIRML_LIST = 18004,//确认录列表
    CONTACTS_ADD = 18005,//添加好友
    CONTACTS_ADD_NICK = 18013,//生成随机ID
    CONTACTS_REMOVE = 18006,//删除好友
    CONTACTS_GIVE_STRENGTH = 18007,//赠送体力
    CONTACTS_GET_STRENGTH = 18008,//领取体力
    CONTACTS_GET_ALL_STRENGTH = 18014,//一键领取体力
    CONTACTS_CHECK = 18009,//好友查看
    CONTACTS_REFUSE_ADD = 18011,//拒绝添加好友请求
    CONTACTS_ACCEPT_ADD = 18010,//同意添加好友
    CONTACTS_RECOMMEND_LIST = 18003,//推荐好友列表
    CONTACTS_UPDATE = 18012,//版本更新
    #endregion
	#region 充值
    /// <summary>
    /// Coupon exchange uses 20001; purchase verification and SDK transaction steps use 21001 to
    /// 21008.
    /// </summary>
    COUPON_EXCHANGE = 20001,
    IAP_VERIFY_IOS = 21001,
    IAP_SDK_GET_TRANSACTION_ID = 21002,
    IAP_SDK_TRANSACTION_CHECK = 21003,
    IAP_SDK_TRANSACTION_FINISHED = 21004,
    IAP_VIRGIN_LIST = 21005,
    Tencent_Query = 21006,
    Tencent_Verify = 21007,
    IAP_ITEM_ORDER = 21008,
    #endregion
	#region 军团
    /// <summary>
    /// Legion values are declared out of numeric order and have gaps; match by number.
    /// </summary>
    SOCIETY_STATE_CHECK = 22026,
    SOCIETY_LIST = 22001,
    SOCIETY_APPLY = 22002,
    SOCIETY_REVOKE = 22003,
    SOCIETY_CREATE = 22004,
    SOCIETY_DISBAND = 22014,
    SOCIETY_SEARCH = 22005,
    SOCIETY_CHECK = 22006,
    SOCIETY_QUIT = 22007,
    SOCIETY_APPLY_LIST = 22018,
    SOCIETY_APPLY_ACCEPT = 22019,
    SOCIETY_APPLY_REFUSE = 22020,
    SOCIETY_UPGRADE_MEMBER = 22015,//任命副军团长
    SOCIETY_REMOVE_MEMBER = 22021,//踢出军团
    SOCIETY_DONATE = 22008,
    SOCIETY_SETTING = 22022,//修改军团设置
    SOCIETY_EDIT_NOTICE = 22016,//修改军团公告
    SOCIETY_CHECK_DONATE = 22028,
    SOCIETY_CHECK_LOG = 22027,
    SOCIETY_MEMBER_BE_REMOVED = 22046,//被踢出军团通知
    SOCIETY_PUSH_JOIN_SUCCESS = 22048,//通知加入成功
    SOCIETY_CONTRIBUTE_LIST = 22049,//排行榜
    SOCIETY_CHANGE_FLAG = 22050,//更换旗帜
    SOCIETY_CHANGE_JOB = 22051,//自己退军团
    SOCIETY_CLASS_NAME = 22052,//自定义职级名称
    SOCIETY_INVITE = 22053,//军团邀请
    SOCIETY_INVITE_LIST = 22054,//获得军团邀请列表
    SOCIETY_INVITE_ANSWER = 22055,//审核军团邀请
    SOCIETY_TECH_CHECK = 22056,//查看军团科技
    SOCIETY_TECH_CONTRIBUTE_CHECK = 22057,//军团科技捐献查看
    SOCIETY_TECH_CONTRIBUTE_DO = 22058,//军团科技捐献
    SOCIETY_SHOP_INIT = 22059,//摹香斋数据请求
    SOCIETY_SHOP_BUY = 22060,//摹香斋购买
    SOCIETY_SHOP_IMPORT = 22061,//摹香斋道具转换
    SOCIETY_MINE_INIT = 22062,//军团矿坑列表
    SOCIETY_MINE_COLLECT = 22063,//军团矿坑收集
    SOCIETY_KICK_LEADER = 22064,
    #endregion
	#region 活动模块
    /// <summary>
    /// Activity commands run 23001 to 23021 without gaps.
    /// </summary>
    ACTIVITY_FIRST_CHARGE_INIT = 23001,
    ACTIVITY_FIRST_CHARGE_GET = 23002,
    ACTIVITY_CHECK = 23003,
    ACTIVITY_BUY_FUND = 23004,
    ACTIVITY_NORMAL_GET = 23005,
    ACTIVITY_FUND_GET = 23006,
    ACTIVITY_WELFARE_GET = 23007,
    ACTIVITY_SHARE_GET = 23008,
    ACTIVITY_GIFT_INIT = 23009,
    ACTIVITY_GIFT_BUY = 23010,
    ACTIVITY_VIP_GIFT_INIT = 23011,
    ACTIVITY_VIP_GIFT_BUY = 23012,
    ACTIVITY_SEVEN_INIT = 23013,
    ACTIVITY_SEVEN_DAY_AWARD = 23014,
    ACTIVITY_SEVEN_BUY_HALF = 23015,
    ACTIVITY_SEVEN_ACHIEVEMENT = 23016,
    ACTIVITY_GET_WELCINE_OLD = 23017,
    ACTIVITY_EXCHANGE_GET = 23018,
    ACTIVITY_ONLINE_CHECK = 23019,
    ACTIVITY_ONLINE_GET = 23020,
    ACTIVITY_SOCIETY_BUFF = 23021,
    #endregion
	#region 称号成就模块
    /// <summary>
    /// Title commands use 24000s; achievements use 25001 to 25003.
    /// </summary>
    TITLE_HAVES = 24001,
    TITLE_CHANGE = 24002,

    TITLE_LOOK = 24003,
    TITLE_NEW = 24004,
    TITLE_REPLACE = 24005,

    ACHIEVEMENT_HAVES = 25001,
    ACHIEVEMENT_REWARD = 25002,
    ACHIEVEMENT_FINISH = 25003,
    #endregion
	#region 排行榜
    /// <summary>
    /// Ranking uses 25101 upward so it does not clash with the 25001 achievement commands.
    /// </summary>
    RANKING_LEVEL = 25101,
    RANKING_WAR = 25102,
    RANKING_ARMY = 25103,
    RANKING_HERO = 25104,
    RANKING_CHECK = 25105,
    RANKING_JADE_SOCIETY = 25106,
    #endregion
	#region 玉玺
    /// <summary>
    /// 初始化玉玺
    /// </summary>
    JADE_INIT = 26001,
    /// <summary>
    /// 查看是否有玉玺
    /// </summary>
    JADE_EXIST = 26002,
    /// <summary>
    /// 进入玉玺界面时请求数据
    /// </summary>
    JADE_CHECK_PAGE = 26003,
    /// <summary>
    /// 我坐下时收到
    /// </summary>
    JADE_TABLE_SIT = 26004,
    /// <summary>
    /// 我离开时收到
    /// </summary>
    JADE_TABLE_LEAVE = 26005,
    /// <summary>
    /// 玩家准备
    /// </summary>
    JADE_TABLE_READY = 26006,
    /// <summary>
    /// Jade table and lobby commands continue 26007 to 26029 without gaps.
    /// </summary>
    JADE_TABLE_READY_CANCEL = 26007,//玩家取消准备
    JADE_TABLE_START = 26008,//玩家开始
    JADE_TABLE_KICK = 26009,//踢人
    JADE_TABLE_PLAYER_SIT = 26010,//玩家坐下
    JADE_TABLE_PLAYER_READY = 26011,//玩家准备
    JADE_TABLE_PLAYER_CANCEL_READY = 26012,//玩家取消准备
    JADE_TABLE_PLAYER_LEAVE = 26013,//玩家离开
    JADE_TABLE_ROB_SEAT = 26014,//抢位置
    JADE_TABLE_ROB_PLAYER = 26015,//抢一个玩家
    JADE_TABLE_ROB_RESULT = 26016,//抢了一个玩家的结果
    JADE_TABLE_BE_ROB = 26017,//被一个玩家抢了一个玩家
    JADE_TABLE_BE_ROB_SEAT = 26018,//被玩家抢了位置
    JADE_GET = 26019,//获得玉玺
    JADE_ENTER_LOBBY = 26020,//进入大厅
    JADE_GET_REFRESH = 26021,//刷新玉玺列表，再大厅界面
    JADE_PUSH_SELF_COMPOSE = 26022,//通知自己合成成功
    JADE_PUSH_OTHER_COMPOSE = 26023,//通知玩家合成成功
    JADE_SELF_COMPOSE_AWARD = 26024,//自己合成玉玺返回合成结果
    JADE_PUSH_RECORD = 26025,//抢了一个玉玺记录推送
    JADE_COMPOSE_ONCE = 26026,//合成一次
    JADE_ROB_COUNT_BUY = 26027,//合成次数购买
    JADE_ROB_CD_RESET = 26028,//合成cd
    JADE_TRACK = 26029,//情报更新

    #endregion
	#region 国战矿坑
    /// <summary>
    /// Mine commands group by tens: 27000s player, 27010s holes, 27020 rank, 27030 log.
    /// </summary>
    MINE_ONE = 27000,
    MINE_PLAYER_STATE = 27001,
    MINE_HOLE_UPDATE = 27002,
    MINE_HOLE_CHECK = 27010,
    MINE_HOLE_OCCUPY = 27011,
    MINE_HOLE_ATTACK = 27012,
    MINE_HOLE_GUARD_HIRE = 27013,//雇佣守卫
    MINE_HOLE_GUARD_FIRE = 27014,//解雇守卫
    MINE_HOLE_LEAVE = 27015,
    MINE_LEAVE = 27016,
    MINE_FIGHT_END_EARLY = 27017,//提前结束战斗
    MINE_RANK = 27020,
    MINE_LOG = 27030,
    #endregion
	#region 国战幸运转盘
    /// <summary>
    /// Fortune wheel uses 27100 upward, inside the mine block's thousand.
    /// </summary>
    FORTUNEWHEEL_INFO = 27100,
    FORTUNEWHEEL_ROLL = 27101,
    FORTUNEWHEEL_RANK = 27102,
    FORTUNEWHEEL_LOG = 27103,
    FORTUNEWHEEL_LEAVE = 27104,
    #endregion
	#region 多人副本
    /// <summary>
    /// Group commands group by tens: members, formation, battle, boss list.
    /// </summary>
    GROUP_PLAYER_STATE = 28000,
    GROUP_CREATE = 28001,
    GROUP_LIST = 28002,
    GROUP_CHECK = 28010,
    GROUP_MEMBER_UPDATE = 28011,
    GROUP_MEMBER_JOIN = 28012,
    GROUP_MEMBER_RESIGN = 28013,
    GROUP_MEMBER_READY = 28014,
    GROUP_MEMBER_CANCEL_READY = 28015,
    GROUP_DISBAND = 28016,
    GROUP_ENTER_FORMAT = 28020,//进入阵法
    GROUP_CHANGE_FORMAT = 28021,//改变阵法　武将换位
    GROUP_CHANGE_FORMAT_PUSH = 28022,
    GROUP_START_BATTLE = 28023,
    GROUP_BATTLE_ITEM_START = 28024,
    GROUP_BATTLE_ITEM_SELECT = 28025,
    GROUP_BATTLE_ITEM_SELECT_PUSH = 28026,
    GROUP_BATTLE_ITEM_END = 28027,
    GROUP_BATTLE_END = 28028,
    GROUP_START_FORMAT_PUSH = 28029,
    GROUP_BATTLE_LATE_PUSH = 28030,//战斗迟到推送
    GROUP_BATTLE_START_PUSH = 28031,
    GROUP_WILD_BOSS_LIST = 28040,//野Boss列表
    #endregion
	#region 全局
    /// <summary>
    /// Global setting and instance state share 30000 with the global push commands below.
    /// </summary>
    GLOBAL_SETTING = 30000,
    GLOBAL_INSTANCE_STATE = 30001,
    #endregion
	#region 金字塔
    /// <summary>
    /// Server push values in the global range, declared under the pyramid region.
    /// </summary>
    GLOBAL_EVENT_PUST = 30002,//全局活动收到时间变化通知
    
    GLOBAL_ITEM_STATUS_PUST = 30010,//全局道具状态推送
    
    /// <summary>
    /// Pyramid invite-code commands run 31001 to 31007.
    /// </summary>
    PYRAMID_CODE_CREATE = 31001,//建立邀请码,获取邀请码
    PYRAMID_CODE_VERIFY = 31002,//验证
    PYRAMID_CODE_BIND = 31003,//绑定
    PYRAMID_BIND_STATE = 31004,//绑定状态请求
    PYRAMID_CHILD_LIST = 31005,//下线列表
    PYRAMID_PARENT_REWARD_LIST = 31006,//上线传递
    PYRAMID_GET_REWARD = 31007,//领取金字塔奖励
    #endregion
	
    /// <summary>
    /// 32767 is the largest value of a signed 16-bit integer.
    /// </summary>
    CENTER_LOGIN = 32767,

    /// <summary>
    /// Share commands in the 32000 range, below CENTER_LOGIN's value.
    /// </summary>
    VIETNAM_FB_SHARE_SUCCESS = 32001,
    VIETNAM_FB_SHARE_AWARD = 32002,
    VIETNAM_FB_SHARE_CHECK = 32003,
    /// <summary>
    /// 心跳包
    /// </summary>
    CMD_HEART_BEAT = 9999,
}
