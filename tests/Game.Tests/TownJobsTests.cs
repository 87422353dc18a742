/*
 * Runs the town scene against the scripted server. Rpg waits until the player exists and stands
 * idle, then hands back the RPGManage that each test drives. Tests walk by touch and joystick,
 * open every page and close it, push server messages and check the HUD and its red points, walk
 * into map triggers, step through guides, and check the statue, the notice strip, UI root layering
 * and the shortage prompts. Request checks compare against counts taken at the start of a test,
 * because the server keeps requests from every earlier test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ixteTro;

[Collection("Game")]
public class TownJobsTests
{
    /// <summary>
    /// Waits for the "player" object, then for the player to be idle with no pending change. A walk
    /// left over from an earlier test has then finished, and its requests were sent before this
    /// test takes any counts.
    /// </summary>
    public static RPGManage Rpg()
    {
        TestServer server = Town.Server;
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("player") != null; }));
        RPGManage rpg = (RPGManage)Object.FindObjectOfType(typeof(RPGManage));
        // Any walk of an earlier test has ended and been reported.
        Assert.True(Town.RunUntil(delegate { return rpg._player.Status == RPGPlayerStatus.RPGPLAYER_STATUS_IDLE && !rpg._player.IsChange(); }));
        return rpg;
    }

    /// <summary>
    /// Matches the panel's own line at its nesting depth in the screen dump, with its indentation
    /// and the newline, so child paths and longer names do not count as the HUD being shown.
    /// </summary>
    private static bool HudShown()
    {
        return Commands.Show().Contains("    RPGManageUIPanel\n");
    }

    [Fact]
    public void TouchAndJoystickWalkThePlayerAndOtherPlayersComeMoveAndGo()
    {
        RPGManage rpg = Rpg();
        TestServer server = Town.Server;
        Vector3 start = rpg._player.transform.position;
        // Move and stop counts are taken now, so the checks below count only this test's walks.
        int moves = server.Count(CMD.CMD_ROLE_MOVE);
        int stops = server.Count(CMD.CMD_ROLE_MOVE_STOP);
        // A short tap on open ground must start exactly one walk, sending one move request and
        // later one stop request.
        Commands.Run("touch down 300 100");
        Town.Run(0.2f);
        Commands.Run("touch up 300 100");
        Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CMD_ROLE_MOVE_STOP) > stops; }));
        Assert.Equal(moves + 1, server.Count(CMD.CMD_ROLE_MOVE));
        Assert.NotEqual(start, rpg._player.transform.position);

        // The joystick sits in the lower left: a finger held right of its centre walks the player along +x.
        float x = rpg._player.transform.position.x;
        Commands.Run("touch down 120 120");
        Town.Run(0.1f);
        // From the press at (120, 120) the finger moves 50 pixels right and is held for 1.5 s,
        // which must carry the player more than one unit along +x with a single move request.
        Commands.Run("touch move 170 120");
        Town.Run(1.5f);
        Commands.Run("touch up 170 120");
        Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CMD_ROLE_MOVE_STOP) > stops + 1; }));
        Assert.Equal(moves + 2, server.Count(CMD.CMD_ROLE_MOVE));
        Assert.True(rpg._player.transform.position.x > x + 1);

        RoleIntoInfoResponse into = new RoleIntoInfoResponse();
        into.role = new RoleCardInfo { roleId = 7, roleName = "Zhangfei", roleLevel = 9 };
        into.position = new Tag { x = 3, y = 4 };
        server.Push(CMD.CMD_ROLE_INTO_ROOM, into);
        OtherRoleMoveInfosResponse others = new OtherRoleMoveInfosResponse();
        // Direction x 1 from (1, 1) must carry this role past x = 2 while the test waits.
        others.roleMoveInfo.Add(new OtherRoleMoveInfo { role = new RoleCardInfo { roleId = 8, roleName = "Guanyu" }, position = new Tag { x = 1, y = 1 }, direction = new Tag { x = 1 }, roleMoveType = RoleMoveType.roleMove });
        server.Push(CMD.CMD_OTHER_ROLE_MOVE_INFO, others);
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("Zhangfei") != null; }));
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("Guanyu") != null; }));
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("Guanyu").transform.position.x > 2; }));
        RoleMoveResponse move = new RoleMoveResponse();
        move.roleId = 7;
        move.position = new Tag { x = 3, y = 4 };
        // The role stands at position (3, 4) and direction y 1 must take it past world z = 5, so
        // the message's y maps to world z.
        move.direction = new Tag { y = 1 };
        server.Push(CMD.CMD_ROLE_MOVE, move);
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("Zhangfei").transform.position.z > 5; }));
        server.Push(CMD.CMD_ROLE_LEAVE_ROOM, new RoleLeaveInfoResponse { roleId = 7 });
        server.Push(CMD.CMD_ROLE_LEAVE_ROOM, new RoleLeaveInfoResponse { roleId = 8 });
        // Both leave messages must remove both role objects.
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("Zhangfei") == null && Commands.FindObject("Guanyu") == null; }));
    }

    [Fact]
    public void EveryPageOpensUnderTheUiRootAndClosesBackToTheTown()
    {
        RPGManage rpg = Rpg();
        Transform center = UIRootManage.Instance._anchorCenter.transform;
        // The raid pages (BossInstance, Group, Boss) are opened by RaidTests, which count their requests.
        UIPageName[] pages = { UIPageName.Army, UIPageName.AllCards, UIPageName.InstanceOverview, UIPageName.HeroInstance,
            UIPageName.Proving, UIPageName.Tactics, UIPageName.Stage, UIPageName.Technology, UIPageName.Fief,
            UIPageName.Package, UIPageName.Reconver, UIPageName.FamousGeneral, UIPageName.Tavern, UIPageName.BranchMission,
            UIPageName.Setting, UIPageName.Mail, UIPageName.Society, UIPageName.Store, UIPageName.PointStore, UIPageName.Arena,
            UIPageName.SkyLadder, UIPageName.VIPIntro, UIPageName.MoneyTree, UIPageName.Sign, UIPageName.Friend,
            UIPageName.FirstCharge, UIPageName.Activity, UIPageName.ItemWay, UIPageName.VipGift, UIPageName.Gift,
            UIPageName.ActivitySeven, UIPageName.Pyramid, UIPageName.Ranking, UIPageName.Manual, UIPageName.JADE,
            UIPageName.FortuneWheel };
        foreach (UIPageName page in pages)
        {
            // Snapshots the centre anchor's children, so the page is found as the one new active
            // child after opening; if several appear, the last one found counts.
            List<Transform> before = new List<Transform>();
            foreach (Transform t in center)
            {
                before.Add(t);
            }
            rpg.OpenPage(page);
            Town.Run(0.1f);
            GameObject opened = null;
            foreach (Transform t in center)
            {
                if (!before.Contains(t) && t.gameObject.activeSelf)
                {
                    opened = t.gameObject;
                }
            }
            Assert.True(opened != null, page + " did not open");
            Assert.False(HudShown(), page + " left the HUD up");
            GameObject close = Commands.FindObject(opened.name + "/_btnClose");
            // The close click must bring the HUD back, and _windowCount must fall to zero, so no
            // page leaves a window counted after it closes.
            Assert.True(close != null && UICamera.Click(close) && Town.RunUntil(HudShown), page + " did not close back to the town");
            Assert.Equal(0, Game.getGame()._windowCount);
        }

        // The HUD buttons open their pages; one whose level is not reached opens nothing, silently.
        Commands.Run("click _btnDraw");
        Assert.Contains("UITavernPanel", Commands.Show());
        Commands.Run("click UITavernPanel/_btnClose");
        Assert.True(Town.RunUntil(HudShown));
        // Society's level is not reached here, so the click must open neither its page nor a
        // message dialog and must leave the HUD up.
        Commands.Run("click _btnSociety");
        Town.Run(0.1f);
        Assert.DoesNotContain("WSMessageDlg", Commands.Show());
        Assert.DoesNotContain("UISocietyCheckPanel", Commands.Show());
        Assert.True(HudShown());
    }

    /// <summary>
    /// A button carries a red point when it has an "UpdateState" child.
    /// </summary>
    private static bool RedPoint(string button)
    {
        return Commands.FindObject("RPGManageUIPanel/" + button + "/UpdateState") != null;
    }

    /// <summary>
    /// One unread mail, one wish, one finished daily mission, a gift and a VIP gift to buy, a
    /// seven-day award and the black market merchant, or, with on false, the same emptied.
    /// </summary>
    private static void PushRedPointState(bool on)
    {
        TestServer server = Town.Server;
        EmailListResponse mail = new EmailListResponse { messageResponse = Town.Ok() };
        FriendWishListResponse wish = new FriendWishListResponse { messageResponse = Town.Ok(), maxTakeFriendPhyCount = 5 };
        DailyMissionResponse daily = new DailyMissionResponse { messageResponse = Town.Ok() };
        if (on)
        {
            mail.emailInfos.Add(new EmailInfo());
            wish.friendCardInfos.Add(new FriendCardInfo { role = new RoleCardInfo { roleId = 7, roleName = "Zhangfei" } });
            daily.missionInfos.Add(new ProtoMissionInfo { type = MissionType.dailyMission, id = 1, isFinish = true });
        }
        // The same message goes to both gift commands; on false both gifts are closed.
        ActivityGiftInitResponse gift = new ActivityGiftInitResponse { messageResponse = Town.Ok(), isOpen = on, leftCount = 1 };
        server.Push(CMD.MAIL_ALL, mail);
        server.Push(CMD.CONTACTS_WISH_LIST, wish);
        server.Push(CMD.MISSION_DAILY, daily);
        server.Push(CMD.ACTIVITY_GIFT_INIT, gift);
        server.Push(CMD.ACTIVITY_VIP_GIFT_INIT, gift);
        server.Push(CMD.ACTIVITY_SEVEN_INIT, new ActivitySevenInitResponse { messageResponse = Town.Ok(), isOpen = on, awardCount = 1 });
        // On true the merchant command opens the black market; on false the store check closes it.
        server.Push(on ? CMD.STORE_BLACK_BUSINESSMAN : CMD.STORE_CHECK_STATE, new StoreCheckStateResponse { messageResponse = Town.Ok(), isOpen = on });
    }

    [Fact]
    public void RepliesAndPushesUpdateTheHudAndThePlayer()
    {
        RPGManage rpg = Rpg();
        TestServer server = Town.Server;
        server.Push(CMD.CMD_PLAYER_MONEY_CHECK, new PlayerMoneyResponse { messageResponse = Town.Ok(), diamond = 50, dailyStrength = 30 });
        server.Push(CMD.CMD_GET_PLAYER_INFO, new PlayInfoResponse { messageResponse = Town.Ok(), nickName = "Liubei", level = 13, icon = 1, vipGrade = 2, diamond = 50, dailyStrength = 30 });
        server.Push(CMD.TITLE_CHANGE, new TitleChangeResponse { messageResponse = Town.Ok(), titleId = 2 });
        // Title 2 replaced by 3 must leave the player's title label at "3".
        server.Push(CMD.TITLE_REPLACE, new TitleReplaceResponse { oldTitle = 2, replaceTitle = 3 });
        ShowPubResponse pub = new ShowPubResponse { messageResponse = Town.Ok() };
        pub.pubInfos.Add(new PubInfo { id = 1, leftTime = 100, count = 5 });
        // Neither pub entry must put a red point on the draw button.
        pub.pubInfos.Add(new PubInfo { id = 3, leftTime = 100 });
        server.Push(CMD.GET_PUB_INFO, pub);
        server.Push(CMD.GLOBAL_INSTANCE_STATE, new GlobalInstanceStateResponse { messageResponse = Town.Ok(), Arena = true });
        server.Push(CMD.ACTIVITY_SOCIETY_BUFF, new ActivitySocietyBuffResponse { messageResponse = Town.Ok(), isOpen = true, addBuff = 5 });
        PushRedPointState(true);
        // Waiting on the VIP label means the player info has been applied; the extra 0.2 s lets
        // the later pushes settle.
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_labelVip \"2\""); }));
        Town.Run(0.2f);
        string screen = Commands.Show();
        Assert.Contains("_labelLevel \"13\"", screen);
        // The amount must show in the money item's own label, one indent level below it in the
        // dump.
        Assert.Contains("_moneyItem\n        _label \"50\"", screen);
        Assert.Contains("_activitySocietyBuff", screen);
        Assert.Equal("3", rpg._player._playerTitle._labelTitle.text);
        Assert.False(RedPoint("_btnDraw"));
        // The open arena is expected to mark the battle button.
        Assert.True(RedPoint("_btnFunBattle"));
        string[] points = { "_btnMail", "_btnFriend", "_btnFunOther", "_btnBranchMission", "_btnActivityGift", "_btnActivityVipGift", "_btnSeven" };
        Assert.All(points, delegate(string button) { Assert.True(RedPoint(button), button); });
        Assert.NotNull(Commands.FindObject("_btnGift"));
        Assert.NotNull(Commands.FindObject("Black Market"));
        // The merchant's arrival also opens a message naming where it stands; Button2 dismisses
        // it.
        Assert.Contains("中心广场花坛附近", screen);
        Commands.Run("click WSMessageBox/Button2");

        // Emptied state, title 0, zero money and level 12 must clear every point set above and
        // remove the merchant.
        PushRedPointState(false);
        server.Push(CMD.TITLE_CHANGE, new TitleChangeResponse { messageResponse = Town.Ok(), titleId = 0 });
        server.Push(CMD.CMD_PLAYER_MONEY_CHECK, new PlayerMoneyResponse { messageResponse = Town.Ok() });
        server.Push(CMD.CMD_GET_PLAYER_INFO, new PlayInfoResponse { messageResponse = Town.Ok(), nickName = "Liubei", level = 12, icon = 1 });
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_labelLevel \"12\"") && !RedPoint("_btnMail"); }));
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("Black Market") == null; }));
        Assert.All(points, delegate(string button) { Assert.False(RedPoint(button), button); });

        // New mail comes in on its own; a later mission message takes the place of the mission of its id.
        EmailListResponse mail = new EmailListResponse { messageResponse = Town.Ok() };
        mail.emailInfos.Add(new EmailInfo());
        // A received mail must raise the mail point by itself, without a full mail list.
        server.Push(CMD.MAIL_RECEIVE, mail);
        Assert.True(Town.RunUntil(delegate { return RedPoint("_btnMail"); }));
        server.Push(CMD.MAIL_ALL, new EmailListResponse { messageResponse = Town.Ok() });
        MissionResponse branch = new MissionResponse();
        branch.missionInfos.Add(new ProtoMissionInfo { type = MissionType.otherMission, id = 5, isFinish = true });
        server.Push(CMD.RECEIVE_MISSION, branch);
        Assert.True(Town.RunUntil(delegate { return RedPoint("_btnBranchMission"); }));
        // The same mission id pushed again, now unfinished, must replace the finished entry, so
        // the branch point goes away.
        branch.missionInfos[0].isFinish = false;
        server.Push(CMD.RECEIVE_MISSION, branch);
        Assert.True(Town.RunUntil(delegate { return !RedPoint("_btnBranchMission") && !RedPoint("_btnMail"); }));
    }

    [Fact]
    public void MapPiecesWildBossesStageEntrySignalStationsArrowAndBoatButton()
    {
        RPGManage rpg = Rpg();
        TestServer server = Town.Server;

        // Walking into the stage entry (radius 3 around (-46, 0, 11)) opens the stage map once.
        Vector3 back = rpg._player.transform.position;
        // (-46, 0, 11) is the middle of the stage entry, so walking there must open the stage map.
        rpg._player.Navigation(new Vector3(-46f, 0f, 11f));
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("UI_Task_Map"); }));
        Commands.Run("click UI_Task_Map/_btnClose");
        Assert.True(Town.RunUntil(HudShown));
        // Walking back through the same area must not reopen the map: the entry fires once.
        rpg._player.Navigation(back);
        Assert.True(Town.RunUntil(delegate { return rpg._player.Status == RPGPlayerStatus.RPGPLAYER_STATUS_IDLE; }));
        Assert.DoesNotContain("UI_Task_Map", Commands.Show());

        // Inside the harbour station the camera takes that station's set-up, and the default one outside.
        FollowAtCamera follow = Camera.main.GetComponent<FollowAtCamera>();
        BaseStation harbour = Commands.FindObject("HarbourStation").GetComponent<BaseStation>();
        BaseStation outside = Commands.FindObject("DefaultStation").GetComponent<BaseStation>();
        rpg._player.Navigation(harbour.transform.position);
        // Inside the harbour the camera distance must equal the harbour station's Distance, and
        // back outside it must equal the default station's.
        Assert.True(Town.RunUntil(delegate { return follow.distance == harbour.Distance; }));
        rpg._player.Navigation(back);
        Assert.True(Town.RunUntil(delegate { return follow.distance == outside.Distance && rpg._player.Status == RPGPlayerStatus.RPGPLAYER_STATUS_IDLE; }));

        // The arrow marks one of its five spots; pressing the boat button ends its press scaling;
        // NPC markers stay hidden.
        int spots = 0;
        foreach (Transform spot in Commands.FindObject("Location_Arrow").transform)
        {
            spots += spot.gameObject.activeSelf ? 1 : 0;
        }
        Assert.Equal(1, spots);
        Commands.Run("click BoatTelBtn");
        // After the click the button's press-scale component must be disabled.
        Assert.False(Commands.FindObject("BoatTelBtn").GetComponent<UIButtonScale>().enabled);
        NPCTitle[] titles = Commands.FindObject("NPCTitleList").GetComponentsInChildren<NPCTitle>(true);
        // Four NPC titles, found even when inactive, all of which must stay hidden.
        Assert.Equal(4, titles.Length);
        Assert.All(titles, delegate(NPCTitle title) { Assert.False(title.gameObject.activeSelf); });
    }

    [Fact]
    public void TheGuideShowsTheStepThePlayersGuideStateCallsFor()
    {
        RPGManage rpg = Rpg();
        TestServer server = Town.Server;
        PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
        // Guide 90 needs level 10; its opening text must appear in the HUD's left label.
        guide._curGuide = new WSGuideInfo { _id = 90, _type = WSGuideType.CARD_DRAW_1, _needLevel = 10, _talkBegin = "Draw a card" };
        rpg.SetGuideUI();
        Assert.Contains("_leftLabel \"Draw a card\"", Commands.Show());
        Commands.Run("click _btnDraw");
        Town.Run(0.1f);
        // Opening the tavern from the draw button must not bring up the guide overlay, and after
        // closing the tavern the guide text must still be there, so the guide is not finished by
        // that click.
        Assert.DoesNotContain("UIGuideNew", Commands.Show());
        Commands.Run("click UITavernPanel/_btnClose");
        Assert.True(Town.RunUntil(HudShown));
        Assert.Contains("_leftLabel \"Draw a card\"", Commands.Show());
        // Puts the draw button back under its HUD parent before finishing, so the next guide
        // starts from the normal layout.
        UIGuideNewManage.ResetParent(rpg._rpgManageUIScript._btnDraw);
        guide.FinishCurGuide();

        // A guide bound to an NPC points at the NPC button; one far below the player's level is finished unseen.
        guide._curGuide = new WSGuideInfo { _id = 91, _type = WSGuideType.MISSION_TALK, _needLevel = 10, _needNpcId = 1 };
        rpg.SetGuideUI();
        Assert.Contains("_npcGuideLadel \"去找Npc 1\"", Commands.Show());
        UIGuideNewManage.ResetParent(rpg._rpgManageUIScript._npcGuideUI);
        rpg._rpgManageUIScript.HideNpcGuideUI();
        guide.FinishCurGuide();
        int finished = server.Count(CMD.GUIDE_FINISH);
        // Guide 92 needs only level 1, far below the player's level, so SetGuideUI must finish it
        // by itself: one more finish request, naming id 92, and no overlay.
        guide._curGuide = new WSGuideInfo { _id = 92, _type = WSGuideType.CARD_DRAW_1, _needLevel = 1, _talkBegin = "Old" };
        rpg.SetGuideUI();
        Assert.True(Town.RunUntil(delegate { return server.Count(CMD.GUIDE_FINISH) == finished + 1; }));
        Assert.Equal(92, server.Requests<GuideFinishRequest>(CMD.GUIDE_FINISH)[finished].guideId);
        Town.Run(0.1f);
        Assert.DoesNotContain("UIGuideNew", Commands.Show());

        // The guides the server counts as finished are passed by: of the table's three only the
        // third is left, and finished unseen as it is far below the player's level.
        GuideInitResponse init = new GuideInitResponse { messageResponse = Town.Ok() };
        // Ids 1 and 2 are marked finished, so the next SetGuideUI must skip to guide 3 and finish
        // it unseen, as the second new finish request.
        init.guideIds.AddRange(new int[] { 1, 2 });
        server.Push(CMD.GUIDE_INIT, init);
        Town.Run(0.1f);
        rpg.SetGuideUI();
        Assert.True(Town.RunUntil(delegate { return server.Count(CMD.GUIDE_FINISH) == finished + 2; }));
        Assert.Equal(3, server.Requests<GuideFinishRequest>(CMD.GUIDE_FINISH)[finished + 1].guideId);
    }

    [Fact]
    public void TheStatueCarriesTheArenaChampionNamedAtLogin()
    {
        Rpg();
        RPGArenaFirst statue = (RPGArenaFirst)Object.FindObjectOfType(typeof(RPGArenaFirst));
        // The champion's model must be placed once under _modelPos, with the title label built
        // from the champion's level and name.
        Assert.True(Town.RunUntil(delegate { return statue._modelPos.transform.childCount == 1; }));
        RpgArenaFirstTitle title = (RpgArenaFirstTitle)Object.FindObjectOfType(typeof(RpgArenaFirstTitle));
        Assert.Equal("Lv20 Caocao", title._labelName.text);
    }

    [Fact]
    public void PushedNoticesShowOnTheNoticeStrip()
    {
        Rpg();
        // The pushed parameter must be filled into bulletin 2's text on the notice strip.
        NoticeResponse notice = new NoticeResponse { bulletinId = 2 };
        notice.param.Add("Caocao");
        Town.Server.Push(CMD.NOTICE_ROLL, notice);
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("UINewNoticePanel\n      _label \"Caocao won the arena.\""); }));
    }

    [Fact]
    public void TheUiRootLayersHidesRestoresAndKeepsTrackedPagesOverALevelChange()
    {
        RPGManage rpg = Rpg();
        UIRootManage root = UIRootManage.Instance;
        RPGArenaFirst statue = (RPGArenaFirst)Object.FindObjectOfType(typeof(RPGArenaFirst));
        Assert.Equal(401, Commands.FindObject("UIPlayerDataPanel").GetComponent<UIPanel>().depth);
        rpg.OpenPage(UIPageName.Army, -1);
        statue.ShowDetailUI();
        GameObject army = Commands.FindObject("UI_Army_Panel");
        // Pages opened later must sit on higher panel depths: army above the HUD, the arena detail
        // above the army.
        Assert.True(army.GetComponent<UIPanel>().depth > rpg._rpgManageUIScript.GetComponent<UIPanel>().depth);
        Assert.True(Commands.FindObject("UI_Arena_First").GetComponent<UIPanel>().depth > army.GetComponent<UIPanel>().depth);

        // Hiding the view must deactivate the army page and destroy the arena detail; showing it
        // again must bring back the army but not the HUD.
        root.SetViewStatus(false);
        Town.Run(0.1f);
        Assert.False(army.activeSelf);
        Assert.Null(Commands.FindObject("UI_Arena_First"));
        root.SetViewStatus(true);
        Assert.True(army.activeSelf);
        Assert.DoesNotContain("RPGManageUIPanel", Commands.Show());

        // A level change hides tracked pages and destroys the rest; what is kept across loads stays.
        statue.ShowDetailUI();
        List<DontDestroyOnLoad> kept = new List<DontDestroyOnLoad>();
        // DontDestroyOnLoad markers on the chat and notice panels check that panels marked this
        // way survive the level change.
        kept.Add(root._anchorBottomLeft.transform.Find("UIChannelSmall").gameObject.AddComponent<DontDestroyOnLoad>());
        kept.Add(root._anchorTop.transform.Find("UINewNoticePanel").gameObject.AddComponent<DontDestroyOnLoad>());
        // Sends the level-load message to the root directly, so no scene is loaded.
        root.gameObject.SendMessage("OnLevelWasLoaded", 0, SendMessageOptions.DontRequireReceiver);
        Town.Run(0.1f);
        Assert.Null(Commands.FindObject("UI_Arena_First"));
        Assert.False(army.activeSelf);
        // The army page must be hidden but still tracked by the root; the marked notice panel must
        // still exist.
        Assert.NotNull(UIRootManage.FindChild(army));
        Assert.NotNull(Commands.FindObject("UINewNoticePanel"));
        // Removes the markers and closes the army page, so the HUD and the player data panel are
        // back for later tests.
        kept.ForEach(delegate(DontDestroyOnLoad d) { Object.Destroy(d); });
        root.SetViewStatus(true);
        Commands.Run("click UI_Army_Panel/_btnClose");
        Assert.True(Town.RunUntil(HudShown));
        Assert.Contains("UIPlayerDataPanel", Commands.Show());
    }

    [Fact]
    public void StrengthAndDiamondShortagesPromptAndOpenTheBuyAndTopUpPages()
    {
        RPGManage rpg = Rpg();
        TestServer server = Town.Server;
        PlayerInfo player = Game.getGame()._playerInfo;
        // Exactly the current strength is enough; ten more must fail and raise the strength
        // prompt.
        Assert.True(rpg.CheckStrength(player._dailyStrength));
        Assert.False(rpg.CheckStrength(player._dailyStrength + 10));
        Assert.Contains("Title \"体力不足\"", Commands.Show());
        Commands.Run("click WSMessageBox/Button1");
        Town.Run(0.1f);
        Assert.Contains("UIBuyStrengthBox", Commands.Show());
        int buys = server.Count(CMD.CMD_BUY_STRENGTH);
        Commands.Run("click UIBuyStrengthBox/_btnBuy");
        // One press on buy must send exactly one strength-buy request.
        Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CMD_BUY_STRENGTH) == buys + 1; }));
        Commands.Run("click UIBuyStrengthBox/_btnClose");
        Town.Run(0.1f);
        Assert.DoesNotContain("UIBuyStrengthBox", Commands.Show());

        int diamond = player._diamond;
        // Asking for 100 more diamonds than the player has must fail and raise the top-up prompt;
        // Button1 opens the VIP recharge page.
        Assert.False(rpg.CheckPlayerDiamond(diamond + 100));
        Assert.Contains("Content \"钻石不足,是否前往充值?\"", Commands.Show());
        Commands.Run("click WSMessageBox/Button1");
        Town.Run(0.1f);
        Assert.Contains("(VIPRECHARGE)", Commands.Show());
        Commands.Run("click UIVIPPanel/_btnClose");
        Assert.True(Town.RunUntil(HudShown));

        rpg.HandleMoneyShortage();
        Assert.Contains("Title \"金币不足\"", Commands.Show());
        // Button2 on the gold prompt only closes it and must leave the HUD up.
        Commands.Run("click WSMessageBox/Button2");
        Town.Run(0.1f);
        Assert.DoesNotContain("WSMessageBox", Commands.Show());
        Assert.True(HudShown());
    }
}
