using System;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// The requests the game sends from many places: each builds its wire message and sends it with
/// its command. The bool of the ones that take one says whether the waiting overlay shows until
/// the reply comes.
/// </summary>
public partial class Game
{
    /// <summary>
    /// Serialises a request and sends it with its command through Send.
    /// </summary>
    public void SendRequest<T>(CMD cmd, T req, bool doWaiting)
    {
        Stream memStream = new MemoryStream();
        Serializer.Serialize<T>(memStream, req);
        memStream.Seek(0, SeekOrigin.Begin);
        DebugPort(cmd, req, 0);
        Send((int)cmd, memStream, doWaiting);
    }

    /// <summary>
    /// Real-time PVP messages go to the center server. The client keeps one connection, so they
    /// leave through the same socket with the same command.
    /// </summary>
    public void SendCenterServer(int cmd, Stream stream)
    {
        Send(cmd, stream, false);
    }

    public void SendRequestPlayerInfo(bool doWaiting)
    {
        ixteTro.PlayInfoRequest req = new ixteTro.PlayInfoRequest();
        req.roleId = _roleID;
        SendRequest(CMD.CMD_GET_PLAYER_INFO, req, doWaiting);
    }

    public void SendRequestPlayerMoney(bool doWaiting)
    {
        ixteTro.PlayerMoneyRequest req = new ixteTro.PlayerMoneyRequest();
        req.roleId = _roleID;
        SendRequest(CMD.CMD_PLAYER_MONEY_CHECK, req, doWaiting);
    }

    public void SendRequestGlobalSetting(bool doWaiting)
    {
        SendRequest(CMD.GLOBAL_SETTING, new ixteTro.GlobalSettingRequest(), doWaiting);
    }

    public void SendRequestGlobalInstanceState()
    {
        SendRequest(CMD.GLOBAL_INSTANCE_STATE, new ixteTro.GlobalInstanceStateRequest(), false);
    }

    /// <summary>
    /// The reply, a CMD_ROLE_INTO_ROOM carrying this role, places the player in the town.
    /// </summary>
    public void SendRequestPlayerIntoRoom()
    {
        SendRequest(CMD.CMD_ROLE_INTO_ROOM, new ixteTro.RoleIntoInfoRequest(), false);
    }

    /// <summary>
    /// Leaves the town room before a battle; the others see a CMD_ROLE_LEAVE_ROOM.
    /// </summary>
    public void SendRequestPlayerLeaveRoom()
    {
        SendRequest(CMD.CMD_ROLE_LEAVE_ROOM, new ixteTro.RoleLeaveInfoRequest(), false);
    }

    /// <summary>
    /// Asks whether that store is there now (the black market merchant comes and goes).
    /// </summary>
    public void SendRequestStoreCheckState(ixteTro.StoreType storeType)
    {
        ixteTro.StoreCheckStateRequest req = new ixteTro.StoreCheckStateRequest();
        req.storeType = storeType;
        SendRequest(CMD.STORE_CHECK_STATE, req, false);
    }

    /// <summary>
    /// Shakes the money tree count times.
    /// </summary>
    public void SendRequestBuyCoin(int count)
    {
        ixteTro.BuyMoneyRequest req = new ixteTro.BuyMoneyRequest();
        req.count = count;
        SendRequest(CMD.CMD_BUY_COIN, req, true);
    }

    /// <summary>
    /// Asks for the fortune wheel's ranking; the reply opens the ranking popup.
    /// </summary>
    public void SendFortuneWheelRank()
    {
        SendRequest(CMD.FORTUNEWHEEL_RANK, new ixteTro.FortuneWheelRankRequest(), true);
    }

    /// <summary>
    /// Spins the fortune wheel; the reply carries what it won.
    /// </summary>
    public void SendFortuneWheelRoll()
    {
        SendRequest(CMD.FORTUNEWHEEL_ROLL, new ixteTro.FortuneWheelRollRequest(), true);
    }

    public void SendActivityOnlineCheck()
    {
        SendRequest(CMD.ACTIVITY_ONLINE_CHECK, new ixteTro.ActivityOnlineRequest(), false);
    }

    public void SendActivitySevenInit()
    {
        SendRequest(CMD.ACTIVITY_SEVEN_INIT, new ixteTro.ActivitySevenInitRequest(), false);
    }

    public void SendActivityGiftInit()
    {
        SendRequest(CMD.ACTIVITY_GIFT_INIT, new ixteTro.ActivityGiftInitRequest(), false);
    }

    public void SendActivityVipGiftInit()
    {
        SendRequest(CMD.ACTIVITY_VIP_GIFT_INIT, new ixteTro.ActivityVipGiftInitRequest(), false);
    }

    public void SendAllFief()
    {
        SendRequest(CMD.FIEF_GET_ALL, new ixteTro.FiefGetAllRequest(), false);
    }

    public void SendArenaInit(bool doWaiting)
    {
        SendRequest(CMD.ARENA_INIT, new ixteTro.ShowArenaRequest(), doWaiting);
    }

    public void SendArenaGetFormation(bool doWaiting)
    {
        SendRequest(CMD.ARENA_FORMATION_GET, new ixteTro.ShowArenaFormationRequest(), doWaiting);
    }

    /// <summary>
    /// Challenges the arena player at the given rank.
    /// </summary>
    public void SendArenaFight(int rank)
    {
        ixteTro.FightArenaStartRequest req = new ixteTro.FightArenaStartRequest();
        req.rank = rank;
        SendRequest(CMD.ARENA_BATTLE, req, true);
    }

    /// <summary>
    /// A practice fight against the saved image of another player's team.
    /// </summary>
    public void SendPvpTestFight(long roleId)
    {
        ixteTro.FightImageStartRequest req = new ixteTro.FightImageStartRequest();
        req.roleId = roleId;
        SendRequest(CMD.FIGHT_IMAGE, req, true);
    }

    public void SendRequestProvingFight(int stageId)
    {
        ixteTro.ProvingFightStartRequest req = new ixteTro.ProvingFightStartRequest();
        req.stageId = stageId;
        SendRequest(CMD.PROVING_FIGHT, req, true);
    }

    public void SendExploreInit(bool doWaiting)
    {
        SendRequest(CMD.EXPLORE_INIT, new ixteTro.ExploreInitRequest(), doWaiting);
    }

    /// <summary>
    /// Retreat: a real-time PVP fight tells the center server.
    /// </summary>
    public void SendFightGiveUp()
    {
        // To the center server (real-time PVP) it goes without the waiting overlay.
        SendRequest(CMD.FIGHT_GIVE_UP, new ixteTro.FightGiveUpRequest(), !IsSendCenterServer());
    }

    /// <summary>
    /// Tells the server the talk of the current main mission was read.
    /// </summary>
    public void SendMainMissionTalkFinish()
    {
        SendRequest(CMD.MAIN_MISSION_TALK_FINISH, new ixteTro.MainMissionTalkFinishRequest(), true);
    }

    public void SendRequestDailyMission()
    {
        SendRequest(CMD.MISSION_DAILY, new ixteTro.DailyMissionRequest(), false);
    }

    public void SendRequestMailAll()
    {
        SendRequest(CMD.MAIL_ALL, new ixteTro.EmailListRequest(), false);
    }

    public void SendRequestPubInfo()
    {
        SendRequest(CMD.GET_PUB_INFO, new ixteTro.ShowPubRequest(), false);
    }

    public void SendRequestContactsList()
    {
        SendRequest(CMD.CONTACTS_LIST, new ixteTro.FriendListRequest(), false);
    }

    public void SendRequestContactsWishList()
    {
        SendRequest(CMD.CONTACTS_WISH_LIST, new ixteTro.FriendWishListRequest(), false);
    }

    public void SendRequestContactsRequestList()
    {
        SendRequest(CMD.CONTACTS_CONFIRML_LIST, new ixteTro.FriendConfirmListRequest(), false);
    }

    public void SendRequestContactsAdd(long roleId)
    {
        ixteTro.AddFriendRequest req = new ixteTro.AddFriendRequest();
        req.roleId = roleId;
        SendRequest(CMD.CONTACTS_ADD, req, true);
    }

    /// <summary>
    /// Blocks a player's chat; the reply adds the player to ChatManage's block list.
    /// </summary>
    public void SendRequestShieldPlayer(long roleId)
    {
        ixteTro.ScreenChatRequest req = new ixteTro.ScreenChatRequest();
        req.roleId = roleId;
        SendRequest(CMD.CHANNEL_SHIELD_PLAYER, req, true);
    }

    public void SendRequestUnshieldPlayer(long roleId)
    {
        ixteTro.RemoveScreenChatRequest req = new ixteTro.RemoveScreenChatRequest();
        req.roleId = roleId;
        SendRequest(CMD.CHANNEL_UNSHIELD_PLAYER, req, true);
    }

    /// <summary>
    /// Sends the battle team as it now stands in the player's info, in team order.
    /// </summary>
    public void SendTeamChange()
    {
        ixteTro.TeamChangeRequest req = new ixteTro.TeamChangeRequest();
        foreach (GeneralInfo info in _playerInfo.CurBattleGeneralList())
        {
            req.officerIds.Add(info._gID);
        }
        SendRequest(CMD.CMD_TEAM_CHANGE, req, true);
    }
}
