/*
 * Tests the town's chat through the live ChatManage and its panels. Incoming lines arrive as
 * CHANNEL_SEND_CHAT pushes built by Chat, the panels are driven with click and type commands, and
 * sends are checked in the server's request log from a count taken first. Each test closes what it
 * opened in a finally block and undoes shared state it changed, such as the public repeat timer,
 * the team and the bullet screen, because the game lives on across tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using ixteTro;

/// <summary>
/// Chat in the town: the chat panel and its preview, the send checks, blocking, the saved history,
/// the team chat windows and the bullet screen. The history goes to a temp folder while a test runs.
/// </summary>
[Collection("Game")]
public class ChatTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so this holds the folder in force before
    /// the constructor replaces it. Dispose puts it back.
    /// </summary>
    private string _folder = Global.FOLDER_USER;

    public ChatTests()
    {
        // xUnit makes a new instance for each test, so each test gets its own folder. Format "N"
        // gives the Guid as 32 hex digits without dashes.
        Global.FOLDER_USER = Path.Combine(Path.GetTempPath(), "ChatTests" + Guid.NewGuid().ToString("N"));
    }

    public void Dispose()
    {
        // A save still pending is written to the temp folder before it goes.
        Town.Run(0.1f);
        if (Directory.Exists(Global.FOLDER_USER))
        {
            // A recursive delete removes the saved history files along with the folder.
            Directory.Delete(Global.FOLDER_USER, true);
        }
        Global.FOLDER_USER = _folder;
    }

    [Fact]
    public void ChatOpensFromThePreviewShowsPushesAndSendsOnTheOpenChannel()
    {
        TestServer server = Town.Server;
        // Sends logged before this test are skipped by indexing from this count.
        int sends = server.Count(CMD.CHANNEL_SEND_CHAT);
        // A public line and a private line from role 8. The wait is on the private one, the later
        // push.
        server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Public, 8, "Zhangfei", "hello town", 0));
        server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Personal, 8, "Zhangfei", "psst", 0));
        Assert.True(Town.RunUntil(delegate { return ChatManage.Instance.GetPrivateChatForTarget(8) != null; }));
        Assert.Contains("[Zhangfei]: hello town[-]", Commands.Show());
        // The small preview flags the unread lines.
        Assert.True(ChatManage.Instance._smallChatView._newSign.activeSelf);
        // The finally block closes the panel even when an assert fails, so the next test starts
        // from the town.
        try
        {
            Commands.Run("click UIChannelSmall");
            Commands.Run("click UIChannelPanel/_btnPublic");
            string screen = Commands.Show();
            // The small preview is hidden while the full panel is open.
            Assert.DoesNotContain("UIChannelSmall", screen);
            Assert.Contains("_labelContent \"hello town\"", screen);
            // A public count of 3 used out of 10 shows as "3/10".
            server.Push(CMD.CHANNEL_PUBLIC_COUNT, new ChatCountResponse { usedCount = 3, totalCount = 10 });
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_labelCount \"3/10\""); }));
            Commands.Run("type UIChannelPanel/_input hi all");
            // This public send is the request at index sends.
            Commands.Run("click UIChannelPanel/_btnSend");

            // A line's sender card opens the private tab with him and reads it; our line shows at once.
            ClickLine("hello town");
            Commands.Run("click UIContactsCard/_btnChat");
            Commands.Run("type UIChannelPanel/_input hi you");
            Commands.Run("click UIChannelPanel/_btnSend");
            screen = Commands.Show();
            Assert.Contains("_labelTarget \"Zhangfei\"", screen);
            // In the private tab his earlier line stands above ours.
            Assert.True(screen.IndexOf("\"psst\"") < screen.IndexOf("\"hi you\""));
            // A first line from someone else does not take the open conversation's place.
            server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Personal, 13, "Machao", "yo", 0));
            Assert.True(Town.RunUntil(delegate { return ChatManage.Instance.GetPrivateChatForTarget(13) != null; }));
            Commands.Run("type UIChannelPanel/_input still you?");
            Commands.Run("click UIChannelPanel/_btnSend");
            // Three sends: "hi all" at sends, "hi you" at sends + 1 and "still you?" at sends + 2.
            // The last still goes to role 8, not to the newcomer 13.
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CHANNEL_SEND_CHAT) == sends + 3; }));
            Assert.Equal(8, server.Requests<SendChatInfoRequest>(CMD.CHANNEL_SEND_CHAT)[sends + 2].roleId);
            SendChatInfoRequest pub = server.Requests<SendChatInfoRequest>(CMD.CHANNEL_SEND_CHAT)[sends];
            SendChatInfoRequest personal = server.Requests<SendChatInfoRequest>(CMD.CHANNEL_SEND_CHAT)[sends + 1];
            Assert.Equal(ChatChannelType.Public, pub.channelType);
            Assert.Equal("hi all", pub.chatContent);
            Assert.Equal(ChatChannelType.Personal, personal.channelType);
            Assert.Equal(8, personal.roleId);
        }
        finally
        {
            Commands.Run("click UIChannelPanel/_btnClose");
            Town.Run(0.2f);
        }
        // Closing brings the preview back, and opening his conversation cleared role 8's new-line
        // flag.
        Assert.Contains("UIChannelSmall", Commands.Show());
        Assert.False(ChatManage.Instance.IsNewPersonChatForTarget(8));
    }

    [Fact]
    public void SendingIsRefusedWithoutTextTargetGuildOrTeamAndForARepeatedPublicLine()
    {
        TestServer server = Town.Server;
        ChatManage chat = ChatManage.Instance;
        int sends = server.Count(CMD.CHANNEL_SEND_CHAT);
        try
        {
            Commands.Run("click UIChannelSmall");
            // Each refusal is checked by finding its notice on the screen right after the send.
            Assert.Contains("聊天内容不用为空", SendOn("_btnPublic", ""));
            Assert.Contains("请先加入军团", SendOn("_btnSociety", "guild"));
            Assert.Contains("当前没有队伍", SendOn("_btnGroup", "team"));
            // ToArray copies the list so conversations can be deleted while looping. With none
            // left there is no private target.
            foreach (ChatManage.PGPrivateChatInfo conversation in chat.PrivateList.ToArray())
            {
                chat.DelPrivateChat(conversation._target);
            }
            Assert.Contains("请选择私聊对象", SendOn("_btnPersonal", "anyone?"));

            // Our own public line came back less than 10 seconds ago: a local notice instead.
            server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Public, 1, "Liubei", "first", 0));
            Assert.True(Town.RunUntil(delegate { return chat.PublicChatList.Count > 0 && chat.PublicChatList[0]._content == "first"; }));
            Assert.Contains("_labelContent \"[FF0000]10秒内不能连续发送消息[-]\"", SendOn("_btnPublic", "second"));
            Town.Run(0.3f);
            // None of the refused sends reached the server.
            Assert.Equal(sends, server.Count(CMD.CHANNEL_SEND_CHAT));
        }
        finally
        {
            // Later public sends of other tests are not held back by this line.
            foreach (ChatManage.PGChatInfo line in chat.PublicChatList)
            {
                // Moving every line's _dTime 11 seconds back puts it outside the 10-second window.
                line._dTime = DateTime.Now.AddSeconds(-11);
            }
            Commands.Run("click UIChannelPanel/_btnClose");
            Town.Run(0.2f);
        }
    }

    [Fact]
    public void APlayerIsBlockedAndUnblockedFromHisCard()
    {
        TestServer server = Town.Server;
        ChatManage chat = ChatManage.Instance;
        RoleCardInfo lvbu = new RoleCardInfo { roleId = 9, roleName = "Lvbu", roleLevel = 40 };
        // All three shield replies are set up front, because the block, the list and the unblock
        // requests come later from clicks.
        server.Reply(CMD.CHANNEL_SHIELD_PLAYER, new ScreenChatResponse { messageResponse = Town.Ok(), screenChats = lvbu });
        ShowScreenChatsResponse list = new ShowScreenChatsResponse();
        list.messageResponse = Town.Ok();
        list.screenChatsList.Add(lvbu);
        server.Reply(CMD.CHANNEL_SHIELD_LIST, list);
        server.Reply(CMD.CHANNEL_UNSHIELD_PLAYER, new RemoveScreenChatResponse { messageResponse = Town.Ok(), roleId = 9 });
        // A public and a private line from role 9. The public one gives a line to click, and the
        // private one a conversation for the card.
        server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Public, 9, "Lvbu", "hey all", 0));
        server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Personal, 9, "Lvbu", "hey", 0));
        Assert.True(Town.RunUntil(delegate { return chat.GetPrivateChatForTarget(9) != null; }));
        int sends = server.Count(CMD.CHANNEL_SEND_CHAT);
        try
        {
            Commands.Run("click UIChannelSmall");
            Commands.Run("click UIChannelPanel/_btnPublic");
            ClickLine("hey all");
            Commands.Run("click UIContactsCard/_btnChat");
            Town.Run(0.1f);
            // cell0 is the first conversation in the private list; its card offers to block.
            Commands.Run("click _uiTable/cell0");
            Assert.Contains("_labelShield \"屏蔽\"", Commands.Show());
            Commands.Run("click UIContactsCard/_btnShield");
            Assert.True(Town.RunUntil(delegate { return chat.CheckIsShieldPlayer(9); }));
            Assert.Equal(9, server.Requests<ScreenChatRequest>(CMD.CHANNEL_SHIELD_PLAYER)[0].roleId);
            // Once he is blocked, a private send to him is refused on the client.
            Assert.Contains("对方已经在你的屏蔽列表中", SendOn("_btnPersonal", "still there?"));

            // The block list tab asks for the list; its line opens the card, which unblocks.
            Commands.Run("click UIChannelPanel/_btnShield");
            // Exactly one list request must be logged, and the list must show his name.
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CHANNEL_SHIELD_LIST) == 1 && Commands.Show().Contains("_labelName \"Lvbu\""); }));
            Commands.Run("click _uiTable/cell0");
            Assert.Contains("_labelShield \"取消屏蔽\"", Commands.Show());
            Commands.Run("click UIContactsCard/_btnShield");
            // After unblocking, no line on screen mentions him.
            Assert.True(Town.RunUntil(delegate { return !chat.CheckIsShieldPlayer(9) && !Commands.Show().Contains("Lvbu"); }));
            // Blocking and unblocking sent no chat lines.
            Assert.Equal(sends, server.Count(CMD.CHANNEL_SEND_CHAT));
        }
        finally
        {
            Commands.Run("click UIChannelPanel/_btnClose");
            Town.Run(0.2f);
        }
    }

    [Fact]
    public void HistoryIsSavedAndReadBackKeepingPublicLinesThreeHoursAndGuildLinesSix()
    {
        TestServer server = Town.Server;
        ChatManage chat = ChatManage.Instance;
        // Times are in milliseconds, so an hour is 3,600,000.
        long now = WSTools.CurTimeForJava();
        long hour = 3600 * 1000L;
        server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Public, 8, "Zhangfei", "kept", now));
        // Four hours back is past the three-hour public limit but inside the six-hour guild limit.
        server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Public, 8, "Zhangfei", "too old", now - 4 * hour));
        server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Society, 8, "Zhangfei", "guild line", now - 4 * hour));
        server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Personal, 10, "Guanyu", "old private", now - 100 * hour));
        Assert.True(Town.RunUntil(delegate { return chat.GetPrivateChatForTarget(10) != null; }));
        // A moment lets the pending save write the files.
        Town.Run(0.1f);
        Assert.True(File.Exists(Path.Combine(Global.FOLDER_USER, "chat_public.dat")));

        // Init reads the history back from the saved files; the lists below then show what
        // survived the load.
        chat.Init();
        Assert.Equal("kept", chat.PublicChatList[0]._content);
        Assert.Equal("Zhangfei", chat.PublicChatList[0]._sender.roleName);
        Assert.DoesNotContain(chat.PublicChatList, delegate(ChatManage.PGChatInfo line) { return line._content == "too old"; });
        Assert.Equal("guild line", chat.SocietyChatList[0]._content);
        Assert.Equal("old private", chat.GetPrivateChatForTarget(10)._list[0]._content);
    }

    [Fact]
    public void TeamChatWindowsShowTheTeamChannelAndSendToIt()
    {
        TestServer server = Town.Server;
        int sends = server.Count(CMD.CHANNEL_SEND_CHAT);
        GroupCheckResponse check = new GroupCheckResponse();
        check.messageResponse = Town.Ok();
        // Team 6's check reply names boss 1 and role 7, whose member line is sent below.
        check.info = new GroupInfo { id = 6, name = "Oath", memberCount = 2, boss = new BossInfo { id = 1 }, roleInfo = new RoleCardInfo { roleId = 7 } };
        check.members.Add(new GroupMemberInfo { roleInfo = new RoleCardInfo { roleId = 7, roleName = "Zhangfei" } });
        server.Reply(CMD.GROUP_CHECK, check);
        GroupPlayerStateResponse state = new GroupPlayerStateResponse();
        state.groupId = 6;
        state.bossId = 1;
        // A player state with team 6 and boss 1 puts the team button in the town panel.
        server.Push(CMD.GROUP_PLAYER_STATE, state);
        // A line that came before the window opens is there when it opens.
        server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Group, 7, "Zhangfei", "Ready?", 0));
        try
        {
            Assert.True(Town.RunUntil(delegate { return Commands.FindObject("RPGManageUIPanel/_btnGroup") != null && ChatManage.Instance.GroupChatList.Count > 0; }));
            Commands.Run("click RPGManageUIPanel/_btnGroup");
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_labelContent \"Ready?\""); }));
            // The input's submit calls SendChat.
            Commands.Run("type _chat/_input Yes");
            ((UIGroupChat)UnityEngine.Object.FindObjectOfType(typeof(UIGroupChat))).SendChat();

            // The simple team chat window sends through its own input and submit button.
            GroupChatManage.Instance.Open();
            Commands.Run("type UIGroupChatSimple/_input Go");
            Commands.Run("click UIGroupChatSimple/_btnSubmit");
            // Both sends go to the team channel, in order: "Yes" at sends and "Go" at sends + 1.
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CHANNEL_SEND_CHAT) == sends + 2; }));
            SendChatInfoRequest yes = server.Requests<SendChatInfoRequest>(CMD.CHANNEL_SEND_CHAT)[sends];
            SendChatInfoRequest go = server.Requests<SendChatInfoRequest>(CMD.CHANNEL_SEND_CHAT)[sends + 1];
            Assert.Equal(ChatChannelType.Group, yes.channelType);
            Assert.Equal("Yes", yes.chatContent);
            Assert.Equal(ChatChannelType.Group, go.channelType);
            Assert.Equal("Go", go.chatContent);
        }
        finally
        {
            GroupChatManage.Instance.Close();
            // Pushing team 0 leaves the team. Once the team panel is gone, the team channel must
            // be empty.
            state.groupId = 0;
            server.Push(CMD.GROUP_PLAYER_STATE, state);
            Assert.True(Town.RunUntil(delegate { return UnityEngine.Object.FindObjectOfType(typeof(UIGroupPanel)) == null; }));
            Town.Run(0.2f);
        }
        Assert.Empty(ChatManage.Instance.GroupChatList);
    }

    [Fact]
    public void BulletScreenRunsTheTeamLinesKeepsSixteenAndDropsLinesWhileTurnedOff()
    {
        TestServer server = Town.Server;
        PGBulletScreen bullets = PGBulletScreen.GetInstance();
        bullets.Show();
        try
        {
            // One push carries 17 lines, line0 to line16, all from the same sender.
            SendChatInfoResponse lines = Chat(ChatChannelType.Group, 7, "Zhangfei", "line0", 0);
            for (int i = 1; i < 17; i++)
            {
                lines.chatInfo.Add(new ChatInfo { chatContent = "line" + i, chatType = PublicChatType.CommonChat, sender = lines.chatInfo[0].sender });
            }
            server.Push(CMD.CHANNEL_SEND_CHAT, lines);
            // Waits for the last line. Only 16 labels remain and line0 is the one dropped, so the
            // screen keeps the newest 16.
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("]line16[-]"); }));
            Town.Run(0.1f);
            string screen = Commands.Show();
            // Splitting on the label name gives one more piece than the name's count.
            Assert.Equal(16, screen.Split("_label(Clone)").Length - 1);
            Assert.DoesNotContain("]line0[-]", screen);
            Assert.Contains("]line1[-]", screen);

            // The team chat's switch turns the screen off; its cover shows and new lines are dropped.
            GroupChatManage.Instance.Open();
            // Closing the simple team window turns the bullet screen off.
            Commands.Run("click UIGroupChatSimple/_btnClose");
            Assert.False(bullets.IsOpen());
            server.Push(CMD.CHANNEL_SEND_CHAT, Chat(ChatChannelType.Group, 7, "Zhangfei", "unseen", 0));
            // The team chat list still takes the line, as its first entry, while the screen drops
            // it.
            Assert.True(Town.RunUntil(delegate { return ChatManage.Instance.GroupChatList[0]._content == "unseen"; }));
            Town.Run(0.1f);
            screen = Commands.Show();
            Assert.Contains("_objCover", screen);
            Assert.DoesNotContain("]unseen[-]", screen);
        }
        finally
        {
            // The screen is switched back on before hiding, so later tests start with it open, and
            // the team lines are cleared.
            bullets.SetOpen(true);
            GroupChatManage.Instance.Close();
            bullets.Hide();
            ChatManage.Instance.ClearGroupChatList();
            Town.Run(0.2f);
        }
    }

    internal static void ClickLine(string text)
    {
        // Clicks the first channel cell whose text matches exactly. When none matches it does
        // nothing, and a later assert fails instead.
        foreach (UIChannelCell cell in UnityEngine.Object.FindObjectsOfType(typeof(UIChannelCell)))
        {
            if (cell._labelContent.text == text)
            {
                UICamera.Click(cell.gameObject);
                return;
            }
        }
    }

    /// <summary>
    /// Switches to the tab, types and sends, then returns the screen listing at once so a local
    /// refusal notice can be found in it.
    /// </summary>
    private static string SendOn(string tab, string text)
    {
        Commands.Run("click UIChannelPanel/" + tab);
        Commands.Run("type UIChannelPanel/_input " + text);
        Commands.Run("click UIChannelPanel/_btnSend");
        return Commands.Show();
    }

    /// <summary>
    /// Builds a successful push with one common line from the given sender. The send time is passed
    /// as given, 0 where a test does not check it.
    /// </summary>
    private static SendChatInfoResponse Chat(ChatChannelType type, long roleId, string name, string text, long sendTime)
    {
        SendChatInfoResponse chat = new SendChatInfoResponse();
        chat.messageResponse = Town.Ok();
        chat.channelType = type;
        ChatInfo info = new ChatInfo();
        info.chatContent = text;
        info.chatType = PublicChatType.CommonChat;
        info.sender = new RoleCardInfo { roleId = roleId, roleName = name };
        info.sendTime = sendTime;
        chat.chatInfo.Add(info);
        return chat;
    }
}
