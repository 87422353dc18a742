/*
 * Keeps the client's chat state for the public, society, group and private channels, plus the list
 * of blocked players, in a singleton that is created on first use and survives scene loads.
 * Outgoing text goes through SendChat, which checks the channel's preconditions and sends a
 * protobuf request. Server replies arrive in OnReceiveEvent, whose CHANNEL_SEND_CHAT case hands
 * each message to AddChat. AddChat files the message into the right list, adds a line to the
 * four-line small view and refreshes the UI. Chat changes call NotifySave, which only sets a flag;
 * the next Update writes the public, society and private lists to XML files, and Init reads them
 * back. Opening the full chat panel hides the small bottom-left view, and closing the panel can
 * show it again.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

using UnityEngine;

public class ChatManage : MonoBehaviour {

    /// <summary>
    /// Raised from OnReceiveEvent once for each message that a CHANNEL_SEND_CHAT response stores,
    /// after AddChat has run, with that response's channel type.
    /// </summary>
    public delegate void OnNewChatDelegate(ixteTro.ChatChannelType type);
    
    private OnNewChatDelegate _OnNewChatEvent;
    /// <summary>
    /// Standard multicast delegate: adding the same handler twice makes it fire twice per message,
    /// and each removal takes off one copy.
    /// </summary>
    public void AddNewChatDelegate(OnNewChatDelegate OnNewChatEvent)
    {
        _OnNewChatEvent += OnNewChatEvent;
    }

    public void RemoveNewChatDelegate(OnNewChatDelegate OnNewChatEvent)
    {
        _OnNewChatEvent -= OnNewChatEvent;
    }

    /// <summary>
    /// Tabs of the full chat panel. Only Personal gets special handling in this class (ChangeTab
    /// and OpenChatView); other values go straight to UIChannelPanel.OpenWithTag.
    /// </summary>
    public enum ChannelTag
    {
        Public,
        Society,
        Personal,
        Group,
        Shield,
    }
    /// <summary>
    /// Static, so the selection is shared process-wide; the parameterless OpenChatView reopens this
    /// tab.
    /// </summary>
    public static ChannelTag _curChannel = ChannelTag.Public;


    /// <summary>
    /// File names under Global.FOLDER_USER that are used by both LoadChat and SaveChat. There is no
    /// file for group chat, so group messages live only in memory.
    /// </summary>
    private const string FileName_Public = "chat_public.dat";
    private const string FileName_Society = "chat_Society.dat";
    private const string FileName_Private = "chat_private.dat";


    /// <summary>
    /// This is the daily public send allowance used by SurplusChatCount. MAX_COUNT caps every
    /// per-channel list at 50 entries.
    /// </summary>
    public static int PUBLIC_MAX_COUNT = 10;
    public const int MAX_COUNT = 50;

    /*
     * 名称: 世界聊天消息计数 
     * 功能: 已发送次数/总次数
    */
    private int _publicUsedCount;//已发送次数
    /// <summary>
    /// Filled only from CHANNEL_PUBLIC_COUNT replies. SurplusChatCount reads the player info's
    /// count instead of these two fields.
    /// </summary>
    private int _publicTotalCount;//总次数

    public int PublicUsedCount
    {
        get { return _publicUsedCount; }
    }

    public int PublicTotalCount
    {
        get { return _publicTotalCount; }
    }

    /// <summary>
    /// Set when OpenChatView builds the panel. Destroying its GameObject makes Unity's overloaded
    /// == report the component as null, which the null checks in this class rely on after Clear or
    /// CloseChatView.
    /// </summary>
    public UIChannelPanel _chatView;
    public UIChannelSmall _smallChatView;

    /// <summary>
    /// Dirty flag: NotifySave sets it, and Update clears it and calls SaveChat, so several changes
    /// in one frame cost a single write.
    /// </summary>
    private bool _isSave = false;

    #region 公共聊天

    /// <summary>
    /// 公共聊天管理
    /// 1.点击发送发送消息
    /// 2.定义一个List<ChatManage.PGChatInfo> _chatList,保留用来记录最新的聊天信息 添加到List“_chatList”
    /// 
    /// </summary>

    private List<PGChatInfo> _publicChatList = new List<PGChatInfo>();
    /// <summary>
    /// Newest first: AddPublicChat inserts at index 0 and trims the tail to MAX_COUNT. The getter
    /// returns the live list, and LoadChat replaces the instance, so a reference taken before
    /// LoadChat points at the old list.
    /// </summary>
    public List<PGChatInfo> PublicChatList
    {
        get { return _publicChatList; }
    }

    #endregion

    #region 军团聊天 ( 公会聊天 )

    // 定义一个List将接收自于服务器的聊天信息放入List
    private List<PGChatInfo> _societyChatList = new List<PGChatInfo>();
    /// <summary>
    /// Same newest-first order and MAX_COUNT cap as the public list, kept by AddSocietyChat.
    /// </summary>
    public List<PGChatInfo> SocietyChatList
    {
        get { return _societyChatList; }
    }

    #endregion

    #region 屏蔽 ( 普通玩家屏蔽其他玩家 )

    //屏蔽列表信息
    private List<ixteTro.RoleCardInfo> _shieldList = new List<ixteTro.RoleCardInfo>();
    /// <summary>
    /// Replaced as a whole by CHANNEL_SHIELD_LIST replies, grown by CHANNEL_SHIELD_PLAYER and
    /// shrunk by CHANNEL_UNSHIELD_PLAYER. Shield and CancelShield only send requests and leave this
    /// list alone.
    /// </summary>
    public List<ixteTro.RoleCardInfo> ShieldList
    {
        get { return _shieldList; }
    }
    //屏蔽
    public void Shield(long roleId)
    {
        // No request is sent when the role is already blocked or is the local player. The list
        // changes only when the server answers.
        if (CheckIsShieldPlayer(roleId) == false && Game.getGame()._roleID != roleId)
        {
            Game.getGame().SendRequestShieldPlayer(roleId);
        }
    }
    //取消屏蔽
    public void CancelShield(long roleId)
    {
        if (CheckIsShieldPlayer(roleId) && Game.getGame()._roleID != roleId)
        {
            Game.getGame().SendRequestUnshieldPlayer(roleId);
        }
    }

    #endregion

    #region 私聊管理
    // 定义一个List将接收自于服务器的聊天信息放入List
    private List<PGPrivateChatInfo> _privateList = new List<PGPrivateChatInfo>();
    /// <summary>
    /// One entry per conversation partner, found by _target.roleId. New conversations are inserted
    /// at index 0, so index 0 serves as the default target.
    /// </summary>
    public List<PGPrivateChatInfo> PrivateList
    {
        get { return _privateList; }
    }

    #endregion

    #region 组队聊天
    // 定义一个List将接收自于服务器的聊天信息放入List
    private List<PGChatInfo> _groupChatList = new List<PGChatInfo>();
    /// <summary>
    /// Group messages are never written by SaveChat, so this list starts empty after each launch.
    /// </summary>
    public List<PGChatInfo> GroupChatList
    {
        get { return _groupChatList; }
    }

    public void ClearGroupChatList()
    {
        _groupChatList.Clear();
    }
    #endregion

    #region 简易聊天

    /// <summary>
    /// Formatted lines for the small chat view, newest first, at most four.
    /// </summary>
    private List<string> _smallMsglist = new List<string>();
    /// <summary>
    /// Builds one line of NGUI color markup: a channel prefix, then either the system label and the
    /// text, or the sender's name and the text, closed with [-]. Private messages are skipped, so
    /// the small view shows only the other channels. The final else covers any channel type the
    /// first three branches miss.
    /// </summary>
    private void AddSmallMsg(ixteTro.ChatChannelType type, String nickName, ixteTro.PublicChatType cType, String msg)
    {
        if (type == ixteTro.ChatChannelType.Personal)
        {
            return;
        }
        
        string curSmallMsg = string.Empty;
        if (type == ixteTro.ChatChannelType.Public)
        {
            curSmallMsg += Language.Get("[FFFF00][世界]");
        }
        else if (type == ixteTro.ChatChannelType.Society)
        {
            curSmallMsg += Language.Get("[00FF00][军团]");
        }
        else if (type == ixteTro.ChatChannelType.Group)
        {
            curSmallMsg += Language.Get("[76ffff][组队]");
        }
        else
        {
            curSmallMsg += Language.Get("[FF3232][私聊]");
        }
        if (cType == ixteTro.PublicChatType.SystemChat)
        {
            curSmallMsg += Language.Get("[-][FF0000][系统]:") + msg;
            curSmallMsg += "[-]";
        }
        else
        {
            curSmallMsg += " [" + nickName + "]: " + msg;
            curSmallMsg += "[-]";
        }

        _smallMsglist.Insert(0, curSmallMsg);
        // Example: with four lines stored, a fifth insert at index 0 makes five, and one pass
        // removes index 4, the oldest.
        while (_smallMsglist.Count > 4)
        {
            _smallMsglist.RemoveAt(_smallMsglist.Count - 1);
        }
    }
    #endregion

    //当前私聊目标
    private PGPrivateChatInfo _curPrivateTarget = null;

    /// <summary>
    /// Linear search by role id that returns the first match or null. AddPrivateChat looks up a
    /// partner before inserting, which keeps one entry per role.
    /// </summary>
    public PGPrivateChatInfo GetPrivateChatForTarget(long roleId)
    {
        foreach(PGPrivateChatInfo info in _privateList)
        {
            if (info._target.roleId == roleId)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// The conversation that SendChat addresses on the Personal channel and that incoming private
    /// system messages are added to. LoadChat and DelPrivateChat reset it to the front
    /// conversation, and so does ChangeTab when it is unset.
    /// </summary>
    public PGPrivateChatInfo CurPrivateTarget
    {
        get { return _curPrivateTarget; }
    }

    #region ChatManage Singleton
    private static ChatManage _instance;
    /// <summary>
    /// On first access it creates a GameObject, adds this component and marks the object
    /// DontDestroyOnLoad, so the manager and its lists outlive scene changes until Delete. Creating
    /// the instance does not load saved history; Init does that.
    /// </summary>
    public static ChatManage Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject("ChatManage");
                DontDestroyOnLoad(obj);
                _instance = obj.AddComponent<ChatManage>();
            }
            return _instance;
        }
    }

    // a deleate to call from other classes
    public static void Delete()
    {
        // Tears down both chat views through Clear, destroys the host object and drops the
        // reference, so the next Instance access builds a fresh, empty manager.
        if (_instance != null)
        {
            _instance.Clear();
            Destroy(_instance.gameObject);
            _instance = null;
        }
    }
    /// <summary>
    /// Destroys only the two views; the chat lists and the shield list are kept.
    /// </summary>
    public void Clear()
    {
        if(_chatView != null)
        { PGResouceManage.Instance.DestroyRes(_chatView.gameObject); }

        if(_smallChatView != null)
        { PGResouceManage.Instance.DestroyRes(_smallChatView.gameObject); }
    }

    #endregion

    // Use this for initialization
    public void Init()
    {
        // LoadChat replaces the lists outright, so messages added before Init are discarded if a
        // saved file exists for their channel.
        LoadChat();
    }

    public void Update()
    {
        if (_isSave)
        {
            _isSave = false;
            SaveChat();
        }
    }

    public void OnEnable()
    {
        // OnReceiveEvent is registered only while the component is enabled, so replies that arrive
        // while it is disabled are not handled.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    private ixteTro.RoleCardInfo MyRoleCardInfo()
    {
        // Role card of the local player, used as the sender of locally built messages: system
        // notices and the player's own private messages.
        return new ixteTro.RoleCardInfo()
        {
            roleIcon = Game.getGame()._playerInfo.IconId,
            roleId = Game.getGame()._playerInfo._roleId,
            roleLevel = Game.getGame()._playerInfo._level,
            roleModelQuality = Game.getGame()._playerInfo._modelQualityLevel,
            roleName = Game.getGame()._playerInfo._nickName,
            titleId = Game.getGame()._playerInfo._playerTitleMG._curTitleID,
            vipLevel = Game.getGame()._playerInfo._VIP
        };
    }

    /// <summary>
    /// Refreshes the full panel if it exists. The small view's text is rebuilt by walking
    /// _smallMsglist from its end, so the oldest line prints first and the newest last, and its
    /// unread marker follows IsNewPersonChat.
    /// </summary>
    public void UpdateChatView()
    {
        if (_chatView != null)
        {
            _chatView.UpdateView();
        }
        if(_smallChatView != null)
        {
            string currentMsg = string.Empty;
            for (int i = _smallMsglist.Count - 1; i >= 0; i--)
            {
                currentMsg += _smallMsglist[i];
                currentMsg += "\n";
            }
            _smallChatView.SetLabel(currentMsg);

            _smallChatView.SetNew(IsNewPersonChat());
        }
    }

    /// <summary>
    /// Single entry point for one message: it routes the message by channel, flags a save, adds the
    /// small-view line and refreshes the UI. Types that match none of the four branches are not
    /// stored but still reach AddSmallMsg. info and info.sender must be non-null, because
    /// sender.roleName is read directly.
    /// </summary>
    public void AddChat(ixteTro.ChatChannelType type, ixteTro.ChatInfo info)
    {
        if (type == ixteTro.ChatChannelType.Personal)
        {
            AddPrivateChat(info);
        }
        else if (type == ixteTro.ChatChannelType.Public)
        {
            AddPublicChat(info);
        }
        else if (type == ixteTro.ChatChannelType.Society)
        {
            AddSocietyChat(info);
        }
        else if (type == ixteTro.ChatChannelType.Group)
        {
            AddGroupChat(info);
        }
        NotifySave();
        //简易聊天
        AddSmallMsg(type, info.sender.roleName, info.chatType, info.chatContent);
        //刷新UI
        UpdateChatView();
    }

    //增加公共聊天信息
    public void AddPublicChat(ixteTro.ChatInfo info)
    {
        // A null info skips the insert and only runs the trim. Inserting at 0 keeps the newest
        // first, and trimming from the end drops the oldest once more than MAX_COUNT remain.
        if (info != null)
        {
            _publicChatList.Insert(0, PGChatInfo.FromChatInfo(info));
        }
        while (_publicChatList.Count > MAX_COUNT)
        {
            _publicChatList.RemoveAt(_publicChatList.Count - 1);
        }
    }

    //取得默认的私聊信息
    public PGPrivateChatInfo GetDefPrivateChatInfo()
    {
        // Index 0 is the most recently created conversation, because every new conversation is
        // inserted at the front.
        if(_privateList.Count > 0)
        { return _privateList[0]; }
        return null;
    }

    //删除指定人的私聊信息
    public void DelPrivateChat(ixteTro.RoleCardInfo target)
    {
        // Removes the whole conversation with target. The current target then moves to the front
        // conversation, or to null when none remain, even if the deleted conversation was not the
        // current one.
        if(target == null)
        { return; }

        PGPrivateChatInfo info = GetPrivateChatForTarget(target.roleId);
        if (info != null)
        { _privateList.Remove(info); }

        _curPrivateTarget = GetDefPrivateChatInfo();

        NotifySave();

        UpdateChatView();
    }

    //打开和指定人的聊天窗口
    public PGPrivateChatInfo AddPrivateChat(ixteTro.RoleCardInfo target)
    {
        // Returns the existing conversation for target, or creates an empty one at the front and
        // makes it current. No save is flagged here; OpenChatView flags one afterwards.
        if (target == null)
        { return null; }

        PGPrivateChatInfo info = GetPrivateChatForTarget(target.roleId);
        if (info == null)
        {
            PGPrivateChatInfo chat = new PGPrivateChatInfo();
            chat._target = target;
            chat._isNewChat = false;
            _privateList.Insert(0, chat);

            _curPrivateTarget = GetDefPrivateChatInfo();
            return chat;
        }
        else
        {
            return info;
        }
    }
    /// <summary>
    /// System messages have no partner, so they go into the current conversation, or are dropped
    /// when there is none, and they are not trimmed. Other messages go to the partner chosen by
    /// PGChatInfo.GetTarget and are dropped when there is none. The partner's conversation is
    /// created at the front if missing, and it is marked new in both cases, including for the
    /// player's own messages that SendChat passes through here.
    /// </summary>
    public void AddPrivateChat(ixteTro.ChatInfo info)
    {
        if (info != null)
        {
            if (info.chatType == ixteTro.PublicChatType.SystemChat)
            {
                if (_curPrivateTarget != null)
                {
                    PGChatInfo chat = PGChatInfo.FromChatInfo(info);
                    _curPrivateTarget._list.Insert(0, chat);
                }
                return;
            }

            PGChatInfo chatInfo = PGChatInfo.FromChatInfo(info);
            if (chatInfo.GetTarget() == null) //不能和服务器私聊
            { return; }

            PGPrivateChatInfo pInfo = GetPrivateChatForTarget(chatInfo.GetTarget().roleId);
            if (pInfo == null)
            {
                PGPrivateChatInfo newInfo = new PGPrivateChatInfo();
                newInfo._target = chatInfo.GetTarget();
                newInfo._isNewChat = true;
                newInfo._list.Insert(0, chatInfo);
                pInfo = newInfo;
                _privateList.Insert(0, newInfo);

                // A new conversation becomes current only when none was selected; otherwise the
                // selection stays as it was.
                if (_curPrivateTarget == null)
                { _curPrivateTarget = GetDefPrivateChatInfo(); }
            }
            else
            {
                pInfo._isNewChat = true;
                pInfo._list.Insert(0, chatInfo);
            }

            // Each conversation is capped separately at MAX_COUNT, oldest first out.
            while (pInfo._list.Count > MAX_COUNT)
            {
                pInfo._list.RemoveAt(pInfo._list.Count - 1);
            }
        }
    }

    //增加军团联盟聊天信息
    public void AddSocietyChat(ixteTro.ChatInfo info)
    {
        if (info != null)
        {
            _societyChatList.Insert(0, PGChatInfo.FromChatInfo(info));
        }
        while (_societyChatList.Count > MAX_COUNT)
        {
            _societyChatList.RemoveAt(_societyChatList.Count - 1);
        }
    }
    //增加组队聊天信息
    public void AddGroupChat(ixteTro.ChatInfo info)
    {
        if (info != null)
        {
            _groupChatList.Insert(0, PGChatInfo.FromChatInfo(info));
        }
        while (_groupChatList.Count > MAX_COUNT)
        {
            _groupChatList.RemoveAt(_groupChatList.Count - 1);
        }
    }

    //检查是否允许发送消息
    public bool IsPublicRepeat(string msg, int seconds = 10)
    {
        // Walks the public history newest first, skipping system notices and other players'
        // messages, and decides on the first own message it finds. The result is true if that
        // message was stored less than 10 seconds ago by local time (_dTime) and false otherwise;
        // with no own message it is false. Example: an own message stored 4 s ago gives true, and
        // one stored 12 s ago gives false even if older ones exist. Own public messages reach this
        // list only when the server returns them.
        foreach (PGChatInfo info in _publicChatList)
        {
            TimeSpan span = DateTime.Now - info._dTime;
            if (info._chatType == ixteTro.PublicChatType.SystemChat)
            { continue; }
            if (info._sender.roleId != Game.getGame()._playerInfo._roleId)
            { continue; }
            if (Math.Abs(span.TotalSeconds) < 10)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    public void AddSystemChat(string msg)
    {
        // Builds a local-only notice for the public channel, with the local player as sender; it
        // is never sent to the server. Because it goes through AddChat, it is saved, shown in the
        // small view with the system label, and wrapped in red markup by FromChatInfo.
        ixteTro.ChatInfo info = new ixteTro.ChatInfo();
        info.chatContent = msg;
        info.chatType = ixteTro.PublicChatType.SystemChat;
        info.sender = MyRoleCardInfo();
        info.receiver = null;
        info.sendTime = WSTools.CurTimeForJava();

        AddChat(ixteTro.ChatChannelType.Public, info);
    }

    //发送组队聊天
    public void SendGroupChat(string msg)
    {
        // Group chat skips the repeat check; isQueryRepeat only affects the Public channel.
        SendChat(ixteTro.ChatChannelType.Group, msg, ixteTro.PublicChatType.CommonChat, false);
    }

    //发送聊天
    public void SendChat(ixteTro.ChatChannelType channelType, string msg, ixteTro.PublicChatType chatType, bool isQueryRepeat)
    {
        // msg must not be null; an empty string shows a dialog and sends nothing. Each channel
        // then has its own guard: Personal needs a current, unblocked target; Society and Group
        // need an id of at least 1; Public can run IsPublicRepeat. Other channel types pass
        // unchecked.
        if (msg.Length < 1)
        {
            WSMessageDlg.DoModal(Language.Get("聊天内容不用为空"), true);
            return;
        }
        ixteTro.SendChatInfoRequest request = new ixteTro.SendChatInfoRequest();
        if (channelType == ixteTro.ChatChannelType.Personal)
        {
            if (_curPrivateTarget == null)
            {
                WSMessageDlg.DoModal(Language.Get("请选择私聊对象"), true);
                return;
            }
            if (CheckIsShieldPlayer(_curPrivateTarget._target.roleId))
            {
                WSMessageDlg.DoModal(Language.Get("对方已经在你的屏蔽列表中"), true);
                return;
            }
            // The player's own private message is stored locally before sending, and
            // OnReceiveEvent skips the player's own private messages in the reply, so each one is
            // stored once.
            ixteTro.ChatInfo info = new ixteTro.ChatInfo();
            info.chatContent = msg;
            info.chatType = chatType;
            info.sender = MyRoleCardInfo();
            info.receiver = _curPrivateTarget._target;
            info.sendTime = WSTools.CurTimeForJava();
            AddChat(channelType, info);
            // Only private requests set roleId; for other channels it keeps its default value.
            request.roleId = _curPrivateTarget._target.roleId;
        }
        else if (channelType == ixteTro.ChatChannelType.Society)
        {
            if (Game.getGame()._playerInfo._societyInfo._baseInfo._id < 1)
            {
                WSMessageDlg.DoModal(Language.Get("请先加入军团"), true);
                return;
            }
        }
        else if (channelType == ixteTro.ChatChannelType.Public)
        {
            if (isQueryRepeat && IsPublicRepeat(msg, 10))
            {
                // The warning appears as a local system message in the public channel rather than
                // a dialog, and it also flags a save like any other chat.
                AddSystemChat(Language.Get("10秒内不能连续发送消息"));
                return;
            }
        }
        else if (channelType == ixteTro.ChatChannelType.Group)
        {
            if (Game.getGame()._playerInfo._group._groupId < 1)
            {
                WSMessageDlg.DoModal(Language.Get("当前没有队伍"), true);
                return;
            }
        }
        request.channelType = channelType;
        request.chatContent = msg;
        request.chatType = chatType;
        
        // ProtoBuf writes the request into a memory stream, and rewinding to the start lets
        // Game.Send read it from the beginning instead of from its end.
        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        
        // The reply comes back through OnReceiveEvent under the same command.
        Game.getGame().Send((int)CMD.CHANNEL_SEND_CHAT, stream, false);
    }
    //是否是屏蔽玩家
    public bool CheckIsShieldPlayer(long roleId)
    {
        bool isShield = false;
        foreach(ixteTro.RoleCardInfo info in _shieldList)
        {
            if (info.roleId == roleId)
            {
                isShield = true;
                break;
            }
        }
        return isShield;
    }
    /// <summary>
    /// 请求屏蔽列表
    /// </summary>
    public void SendRequestShieldList()
    {
        // Sends an empty request; the CHANNEL_SHIELD_LIST reply then replaces _shieldList as a
        // whole.
        ixteTro.ShowScreenChatsRequest request = new ixteTro.ShowScreenChatsRequest();
        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CHANNEL_SHIELD_LIST, stream, true);
    }
    /// <summary>
    /// 剩余次数
    /// </summary>
    public int SurplusChatCount()
    {
        // This can go negative if the server count exceeds PUBLIC_MAX_COUNT.
        return PUBLIC_MAX_COUNT - Game.getGame()._playerInfo._publicChatCount;
    }

    /// <summary>
    /// True if any conversation has unread messages; this drives the marker on the small view.
    /// </summary>
    public bool IsNewPersonChat()
    {
        bool isNewChat = false;
        foreach (PGPrivateChatInfo info in _privateList)
        {
            if (info._isNewChat)
            {
                isNewChat = true;
                break;
            }
        }
        return isNewChat;
    }

    public bool IsNewPersonChatForTarget(long roleId)
    {
        PGPrivateChatInfo info = GetPrivateChatForTarget(roleId);
        if (info != null)
        {
            return info._isNewChat;
        }
        return false;
    }

    public void CancelNewPersonChatForTarget(long roleId)
    {
        // Clears the unread mark for one role, and flags a save even when no conversation exists
        // for that role.
        PGPrivateChatInfo info = GetPrivateChatForTarget(roleId);
        if (info != null)
        {
            info._isNewChat = false;
        }

        NotifySave();
    }

    public void SetChatActive(bool b)
    {
        // _chatView must exist here, because it is dereferenced without a null check.
        NGUITools.SetActive(_chatView.gameObject, b);
    }

    private void LoadChat()
    {
        // Reads each of the three XML files that exists and replaces the matching list, then
        // selects the front conversation. Exceptions are caught and ignored, so a failure part way
        // keeps the lists already replaced and leaves the rest, and the current target, unchanged.
        try
        {
            string path = Global.FOLDER_USER + "/" + FileName_Public;
            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                GenericSerializer<PGChatInfo> serializer = new GenericSerializer<PGChatInfo>(GenericSerializer<PGChatInfo>.Format.XML);
                _publicChatList = serializer.DeSerializeList(path);
            }
            path = Global.FOLDER_USER + "/" + FileName_Society;
            fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                GenericSerializer<PGChatInfo> serializer = new GenericSerializer<PGChatInfo>(GenericSerializer<PGChatInfo>.Format.XML);
                _societyChatList = serializer.DeSerializeList(path);
            }
            path = Global.FOLDER_USER + "/" + FileName_Private;
            fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                GenericSerializer<PGPrivateChatInfo> serializer = new GenericSerializer<PGPrivateChatInfo>(GenericSerializer<PGPrivateChatInfo>.Format.XML);
                _privateList = serializer.DeSerializeList(path);
            }
            _curPrivateTarget = GetDefPrivateChatInfo();
        }
        catch
        { }
    }

    public void NotifySave()
    {
        _isSave = true;
    }

    public bool IsSave(PGChatInfo info, int hours)
    {
        // Keeps a message if its _sendTime, converted by WSTools, is no more than hours old by
        // local time. Example: with hours = 3, a message 2.5 h old is kept and one 3.2 h old is
        // not. A future time stamp gives a negative span, so that message is kept.
        DateTime dateTime = WSTools.DateTimeSince1970AddMilliseconds(info._sendTime);
        TimeSpan span = DateTime.Now - dateTime;
        if (span.TotalHours > hours)
        {
            return false;
        }
        return true;
    }

    public void SaveChat()
    {
        // Saves public messages up to 3 hours old and society messages up to 6 hours old, and all
        // private conversations with no age filter. Only the saved copies are filtered, so expired
        // messages stay in memory until the next load. Update has already cleared the flag, so a
        // write that throws is not retried until the next change.
        try
        {
            List<PGChatInfo> publicToSave = new List<PGChatInfo>();
            foreach (PGChatInfo info in _publicChatList)
            {
                if (IsSave(info, 3))
                {
                    publicToSave.Add(info);
                }
            }
            List<PGChatInfo> societyToSave = new List<PGChatInfo>();
            foreach (PGChatInfo info in _societyChatList)
            {
                if (IsSave(info, 6))
                {
                    societyToSave.Add(info);
                }
            }

            string path = Global.FOLDER_USER + "/" + FileName_Public;
            GenericSerializer<PGChatInfo> serializer = new GenericSerializer<PGChatInfo>(GenericSerializer<PGChatInfo>.Format.XML);
            serializer.SerializeList(path, publicToSave);
            path = Global.FOLDER_USER + "/" + FileName_Society;
            GenericSerializer<PGChatInfo> serializer1 = new GenericSerializer<PGChatInfo>(GenericSerializer<PGChatInfo>.Format.XML);
            serializer1.SerializeList(path, societyToSave);

            path = Global.FOLDER_USER + "/" + FileName_Private;
            GenericSerializer<PGPrivateChatInfo> serializer3 = new GenericSerializer<PGPrivateChatInfo>(GenericSerializer<PGPrivateChatInfo>.Format.XML);
            serializer3.SerializeList(path, _privateList);

        }
        catch
        { }
    }

	public void OnReceiveEvent(int cmd, byte[] data)
    {
        // Dispatches server replies by command and ignores any command not listed. The shield and
        // send cases treat messageResponse.state 0 as success.
        switch ((CMD)cmd)
        {
            case CMD.CHANNEL_SHIELD_LIST:
                ixteTro.ShowScreenChatsResponse rsc = ProtoBuf.Serializer.Deserialize<ixteTro.ShowScreenChatsResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.CHANNEL_SHIELD_LIST, rsc);
                if (rsc.messageResponse.state == 0)
                {
                    if (_shieldList.Count > 0)
                    {
                        _shieldList.Clear();
                    }
                    // Clears the list and then copies the whole reply list, so _shieldList mirrors
                    // the server's full list.
                    _shieldList.AddRange(rsc.screenChatsList.GetRange(0, rsc.screenChatsList.Count));
                    //刷新UI
                    UpdateChatView();
                }
                else
                {
                    WSMessageDlg.DoModal(rsc.messageResponse.msg, true);
                }
                break;
            case CMD.CHANNEL_SHIELD_PLAYER:
                ixteTro.ScreenChatResponse rsp = ProtoBuf.Serializer.Deserialize<ixteTro.ScreenChatResponse>(Game.BytesToStream(data));
                if (rsp.messageResponse.state == 0)
                {
                    // Adds the returned role card as it is; Shield only sends requests for roles
                    // not already in the list.
                    _shieldList.Add(rsp.screenChats);
                    //刷新UI
                    UpdateChatView();
                }
                break;
            case CMD.CHANNEL_UNSHIELD_PLAYER:
                ixteTro.RemoveScreenChatResponse rscp = ProtoBuf.Serializer.Deserialize<ixteTro.RemoveScreenChatResponse>(Game.BytesToStream(data));
                if (rscp.messageResponse.state == 0)
                {
                    // Removes only the first entry with the returned role id. The view refreshes
                    // on success even if no entry matched.
                    ixteTro.RoleCardInfo info = null;
                    foreach (ixteTro.RoleCardInfo tempinfo in _shieldList)
                    {
                        if (tempinfo.roleId == rscp.roleId)
                        {
                            info = tempinfo;
                            break;
                        }
                    }
                    if (info != null)
                    {
                        _shieldList.Remove(info);
                    }
                    //刷新UI
                    UpdateChatView();
                }
                break;
            case CMD.CHANNEL_SEND_CHAT:
                ixteTro.SendChatInfoResponse rspci = ProtoBuf.Serializer.Deserialize<ixteTro.SendChatInfoResponse>(Game.BytesToStream(data));
                if (rspci.messageResponse.state != 0)
                {
                    WSMessageDlg.DoModal(rspci.messageResponse.msg, true);
                }
                else
                {
                    // One reply can carry several messages. Null entries, entries without a sender
                    // and the player's own private messages (already stored by SendChat) are
                    // skipped. Listeners get one callback for each stored message.
                    for (int i = 0; i < rspci.chatInfo.Count; i++)
                    {
                        if (rspci.chatInfo[i] == null || rspci.chatInfo[i].sender == null)
                        {
                            continue;
                        }
                        if (rspci.channelType == ixteTro.ChatChannelType.Personal && rspci.chatInfo[i].sender.roleId == Game.getGame()._playerInfo._roleId)
                        {
                            continue;
                        }
                        AddChat(rspci.channelType, rspci.chatInfo[i]);
                        Debug.Log("消息 " + rspci.channelType + " " + rspci.chatInfo[i].chatContent);
                        if (_OnNewChatEvent != null)
                        {
                            _OnNewChatEvent(rspci.channelType);
                        }
                    }
                }
                break;
            case CMD.CHANNEL_PUBLIC_COUNT:
                ixteTro.ChatCountResponse res = ProtoBuf.Serializer.Deserialize<ixteTro.ChatCountResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.CHANNEL_PUBLIC_COUNT, res);
                // Only these counters and the panel's count display change here.
                _publicUsedCount = res.usedCount;
                _publicTotalCount = res.totalCount;
                if (_chatView != null)
                {
                    _chatView.UpdateCount();
                }
                break;
        }
    }

    public RPGManage _rpgDelegate;

    public void MessageBoxCallback(int userData, int btIndex)
    {
        // Acts only when userData is 789 and the button index is 1; it then calls
        // _rpgDelegate.CheckPlayerDiamond(1), so _rpgDelegate must be set in that case.
        if (userData == 789 && btIndex == 1)
        {
            if (_rpgDelegate.CheckPlayerDiamond(1) == false)
            {
                return;
            }
        }
    }

    private bool _playerDataShown;

    public void OpenRoleCard(ixteTro.RoleCardInfo roleCard)
    {
        // Does nothing for the local player's own card; roleCard must not be null.
        if (roleCard.roleId == Game.getGame()._roleID)
        { return; }

        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Contacts/UIContactsCard");

        GameObject go = UIRootManage.AddChild(
            UIRootManage.Instance._anchorCenter.gameObject,
            prefab,
            null,
            UIRootManage.UIType.UI_TYPE_ROLE_CARD, UIPageName.None);
        UIContactsCard uiContactsCard = go.GetComponent<UIContactsCard>();
        uiContactsCard.UpdateInfo(roleCard, _rpgDelegate);
    }

    public void OpenChatView()
    {
        OpenChatView(_curChannel);
    }

    public void ChangeTab(ChannelTag tag)
    {
        // Switching to the private tab selects the front conversation if none is current and marks
        // the current one read. Other tabs change nothing here.
        if (tag == ChannelTag.Personal)
        {
            if (_curPrivateTarget == null)
            {
                _curPrivateTarget = GetDefPrivateChatInfo();
            }
            if (_curPrivateTarget != null)
            {
                _curPrivateTarget._isNewChat = false;
                NotifySave();
            }
        }
    }

	public void OpenChatView(ChannelTag type, ixteTro.RoleCardInfo target = null)
    {
        // The panel is built only on the first open, so the visibility of the player data bar is
        // captured once per panel instance.
        if (_chatView == null)
        {
            GameObject prefab1 = (GameObject)PGResouceManage.Instance.InstantiateRes(
                "/package_UI/Channel/UIChannelPanel");

            GameObject go1 = UIRootManage.AddChild(
                UIRootManage.Instance._anchorCenter.gameObject,
                prefab1,
                null,
                UIRootManage.UIType.UI_TYPE_CHAT, UIPageName.None);
            _chatView = go1.GetComponent<UIChannelPanel>();
            _chatView.init(_rpgDelegate);

            // The player data bar is hidden while the chat panel is open. _playerDataShown
            // remembers whether to show it again on close.
            if (_rpgDelegate != null)
            {
                _playerDataShown = _rpgDelegate._playerDataScript._show;
                _rpgDelegate._playerDataScript.Disappear();
            }
        }
        if (type == ChannelTag.Personal)
        {
            // Finds or creates the conversation with target and makes it current. A null target
            // leaves no current conversation.
            _curPrivateTarget = AddPrivateChat(target);
            if (_curPrivateTarget != null)
            {
                _curPrivateTarget._isNewChat = false;
                NotifySave();
            }
        }
        _chatView.OpenWithTag(type);

        CloseSmallChatView();
    }

    /// <summary>
    /// Destroys the panel and then decides whether to show the small view. When no windows are
    /// counted as open, the small view comes back and the player data bar is restored if it was
    /// visible before. Otherwise the small view returns only when _rpgDelegate has a _jadeUI.
    /// </summary>
    public void CloseChatView()
    {
        if (_chatView != null)
        {
            PGResouceManage.Instance.DestroyRes(_chatView.gameObject, 0f);
        }
        if (Game.getGame()._windowCount <= 0)
        {
            OpenSmallChatView();
            if (_playerDataShown && _rpgDelegate != null)
            {
                _rpgDelegate._playerDataScript.Appear(UserMoneyType.Mask);
            }
        }
        //进入活动副本时 不退出聊天
        else if (_rpgDelegate != null && _rpgDelegate._jadeUI != null)
        {
            OpenSmallChatView();
        }
    }

    /// <summary>
    /// Creates the small view once under the bottom-left anchor, with SmallCallback as its
    /// callback, then shows it and refreshes the unread marker. Its text is filled only by
    /// UpdateChatView.
    /// </summary>
    public void OpenSmallChatView()
    {
        if (_smallChatView == null)
        {
            GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes(
                "/package_UI/Channel/UIChannelSmall");

            //添加到左下角
            GameObject go = UIRootManage.AddChild(
                UIRootManage.Instance._anchorBottomLeft.gameObject,
                prefab,
                null,
                UIRootManage.UIType.UI_TYPE_CHAT_SMALL, UIPageName.None);
            _smallChatView = go.GetComponent<UIChannelSmall>();
            _smallChatView.Init(SmallCallback);
        }
        NGUITools.SetActive(_smallChatView.gameObject, true);
        _smallChatView.SetNew(IsNewPersonChat());
    }

    public void CloseSmallChatView()
    {
        if (_smallChatView != null)
        {
            NGUITools.SetActive(_smallChatView.gameObject, false);
        }
    }

    void SmallCallback()
    {
        // Reopens the full panel on the last selected tab.
        OpenChatView();
    }

    public void OpenUrl(string url)
    {
        if (_rpgDelegate != null)
        {
            _rpgDelegate.OpenUrl(url);
        }
    }

    /// <summary>
    /// Stored form of a message, with public fields. System messages get red markup added to
    /// _content. _dTime is the local time of storage and is separate from the server's _sendTime:
    /// IsPublicRepeat uses _dTime, and IsSave uses _sendTime.
    /// </summary>
    public class PGChatInfo
    {
        public ixteTro.RoleCardInfo _sender;
        public long _sendTime;
        public string _content;
        public ixteTro.RoleCardInfo _receiver;
        public ixteTro.PublicChatType _chatType;
        public DateTime _dTime;

        public static PGChatInfo FromChatInfo(ixteTro.ChatInfo info)
        {
            PGChatInfo data = new PGChatInfo();
            data._sender = info.sender;
            data._sendTime = info.sendTime;
            if (info.chatType == ixteTro.PublicChatType.SystemChat)
            {
                data._content = "[FF0000]" + info.chatContent + "[-]";
            }
            else
            {
                data._content = info.chatContent;
            }
            data._receiver = info.receiver;
            data._chatType = info.chatType;
            data._dTime = DateTime.Now;
            return data;
        }
        public ixteTro.RoleCardInfo GetTarget()
        {
            // Returns the other party: the sender if it is not the local player, otherwise the
            // receiver if it is not; null when both are the player or missing. Example: player 7
            // messages player 9, so sender 7 and receiver 9 give 9.
            if (_sender != null && _sender.roleId != Game.getGame()._roleID)
            {
                return _sender;
            }
            else if (_receiver != null && _receiver.roleId != Game.getGame()._roleID)
            {
                return _receiver;
            }
            return null;
        }
    }

    /// <summary>
    /// One private conversation: the partner, the unread flag and its messages newest first, with
    /// player messages capped at MAX_COUNT.
    /// </summary>
    public class PGPrivateChatInfo
    {
        public ixteTro.RoleCardInfo _target;
        public bool _isNewChat = false;
        public List<PGChatInfo> _list = new List<PGChatInfo>();
    }
}
