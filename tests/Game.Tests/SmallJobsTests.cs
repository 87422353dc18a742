/*
 * Drives small game features through the on-screen UI: the fortune wheel, the money tree, a few
 * effect and animation scripts, an iTween queue, halos, scene and role nodes, and several popups.
 * Each test queues scripted server answers on Town.Server before the click that sends the request.
 * It then clicks objects by path with Commands, waits with Town.Run or Town.RunUntil, and checks
 * either the text dump from Commands.Show or component fields. Every test closes what it opened
 * and puts back any player fields it changed, so the next test starts again from the town HUD.
 */
using System.Collections.Generic;
using ixteTro;
using UnityEngine;
using Xunit;

/// <summary>
/// Shares the "Game" collection with TownJobsTests, so xUnit runs these tests one at a time and
/// never in parallel with each other.
/// </summary>
[Collection("Game")]
public class SmallJobsTests
{
    /// <summary>
    /// Asserts the object exists before sending the click, so a wrong or stale path fails here and
    /// not at some later, less telling assertion.
    /// </summary>
    private static void Click(string path)
    {
        Assert.NotNull(Commands.FindObject(path));
        Commands.Run("click " + path);
    }

    [Fact]
    public void FortuneWheelRankingListsTheRolesAndCountsDownAndASpinListsItsRewards()
    {
        TestServer server = Town.Server;
        FortuneWheelRankResponse rank = new FortuneWheelRankResponse();
        rank.roleOrder = 5;
        // The reward time is now plus 3,630,000, which read as milliseconds is 1 h 0 min 30 s;
        // that is why the countdown is expected to start with "01:00:" both times it is read
        // below.
        rank.timeOfReward = WSTools.CurTimeForJava() + 3630000;
        rank.roleList.Add(new FortuneWheelRankInfo { order = 1, point = 900, roleInfo = new RoleCardInfo { roleName = "Caocao" } });
        rank.roleList.Add(new FortuneWheelRankInfo { order = 4, point = 300, roleInfo = new RoleCardInfo { roleName = "Sunquan" } });
        // A reply registered with Reply answers every later request of its command, so both
        // answers must be in place before the clicks that send those requests.
        server.Reply(CMD.FORTUNEWHEEL_RANK, rank);
        FortuneWheelRollResponse roll = new FortuneWheelRollResponse();
        roll.messageResponse = Town.Ok();
        // Two drops are expected to give two reward cells, labels "x50" and "x3", and a 50-diamond
        // rise in the player's balance.
        roll.dropResults.Add(new DropResult { diamond = 50 });
        roll.dropResults.Add(new DropResult { hammer = 3 });
        server.Reply(CMD.FORTUNEWHEEL_ROLL, roll);

        // A chat line's mine link leads to the world mine map, whose wheel button opens the wheel.
        SendChatInfoResponse chat = new SendChatInfoResponse { messageResponse = Town.Ok(), channelType = ChatChannelType.Public };
        chat.chatInfo.Add(new ChatInfo { chatContent = "[url=mine_guard:33]help[/url]", chatType = PublicChatType.CommonChat, sender = new RoleCardInfo { roleId = 8, roleName = "Zhangfei" } });
        server.Push(CMD.CHANNEL_SEND_CHAT, chat);
        // Waits until the pushed chat line appears in the screen dump, so the channel panel opened
        // next already holds the link to click.
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("help[/url]"); }));
        Click("UIChannelSmall");
        Click("UIChannelPanel/_btnPublic");
        ChatTests.ClickLine("[url=mine_guard:33]help[/url]");
        Click("WSMessageBox/Button1");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("mapWorldMine(Clone)/_btnFortuneWheel") != null; }));
        Click("mapWorldMine(Clone)/_btnFortuneWheel");
        // Gives the wheel panel half a second to finish opening before its rank button is clicked.
        Town.Run(0.5f);
        Click("UIFortuneWheelPanel/_btnRank");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UIFortuneWheelRankPanel") != null; }));
        string screen = Commands.Show();
        Assert.Contains("_labelName \"Caocao\"", screen);
        Assert.Contains("_labelPoint \"300\"", screen);
        Assert.Contains("_labelRank \"4\"", screen);
        // This sprite is expected for the entry whose order is 1; the own rank "5" that follows
        // comes from roleOrder, not from the list.
        Assert.Contains("[sp_kuang1st]", screen);
        Assert.Contains("_labelRank \"5\"", screen);
        UIFortuneWheelRankPanel panel = Commands.FindObject("UIFortuneWheelRankPanel").GetComponent<UIFortuneWheelRankPanel>();
        Town.Run(0.1f);
        Assert.Contains("01:00:", panel._labelCountdown.text);
        // Clearing the label and finding the time back 1.1 s later shows the panel rewrites the
        // countdown as time passes, not only when it opens.
        panel._labelCountdown.text = string.Empty;
        Town.Run(1.1f);
        Assert.Contains("01:00:", panel._labelCountdown.text);
        Click("UIFortuneWheelRankPanel/_btnClose");

        // Reads the balance before the spin, so the check after it does not depend on what earlier
        // tests left.
        int diamond = Game.getGame()._playerInfo._diamond;
        Click("UIFortuneWheelPanel/_btnRoll");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UIFortuneWheelRewards") != null; }));
        UIFortuneWheelRewards rewards = Commands.FindObject("UIFortuneWheelRewards").GetComponent<UIFortuneWheelRewards>();
        Assert.Equal(2, rewards._tableView._cellList.Count);
        Assert.Equal(diamond + 50, Game.getGame()._playerInfo._diamond);
        screen = Commands.Show();
        Assert.Contains("_name \"x50\"", screen);
        Assert.Contains("_name \"x3\"", screen);
        Click("UIFortuneWheelRewards/_btnClose");
        Click("UIFortuneWheelPanel/_btnClose");
        Town.Run(0.5f);
        // After the half-second close the wheel panel must be gone entirely, not just hidden.
        Assert.Null(Commands.FindObject("UIFortuneWheelPanel"));
        Click("mapWorldMine(Clone)/_btnClose");
        Click("UIChannelPanel/_btnClose");
        // The player data panel coming back marks the return to the town HUD, which the next test
        // expects.
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UIPlayerDataPanel") != null; }));
    }

    /// <summary>
    /// Sets the diamond balance both ways: the Reply answers any later money check the panels send
    /// with the same amount, and the Push applies it now. The wait ends once the player's _diamond
    /// matches, so callers can rely on the new balance straight away.
    /// </summary>
    private static void SetMoney(TestServer server, int diamond)
    {
        PlayerMoneyResponse money = new PlayerMoneyResponse();
        money.messageResponse = Town.Ok();
        money.diamond = diamond;
        server.Reply(CMD.CMD_PLAYER_MONEY_CHECK, money);
        server.Push(CMD.CMD_PLAYER_MONEY_CHECK, money);
        Assert.True(Town.RunUntil(delegate { return Game.getGame()._playerInfo._diamond == diamond; }));
    }

    [Fact]
    public void MoneyTreeShowsBuysAgainstTheVipLimitAndBuysOnceAndTenTimes()
    {
        TestServer server = Town.Server;
        PlayerInfo player = Game.getGame()._playerInfo;
        // VIP 2 with no buys used is expected to show a "0/20" counter, a cost of 10 for one buy
        // and 210 for ten.
        player._VIP = 2;
        player._buyCoinCount = 0;
        SetMoney(server, 1000);
        BuyMoneyResponse buy = new BuyMoneyResponse();
        buy.messageResponse = Town.Ok();
        // One reward module answers the single buy; its amount must show in the "_get" label.
        buy.buyModule.Add(new BuyModule { moneyCount = 21200 });
        server.Reply(CMD.CMD_BUY_COIN, buy);

        Click("_moneyItem/_plusButton");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UIMoneyTreePanel") != null; }));
        string screen = Commands.Show();
        Assert.Contains("_count \"0/20\"", screen);
        Assert.Contains("_label1 \"10\"", screen);
        Assert.Contains("_label10 \"210\"", screen);

        Click("UIMoneyTreePanel/_btn1");
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_count \"1/20\""); }));
        // The first recorded buy request must ask for a count of 1.
        Assert.Equal(1, server.Requests<BuyMoneyRequest>(CMD.CMD_BUY_COIN)[0].count);
        Assert.Contains("_get \"21200\"", Commands.Show());

        buy = new BuyMoneyResponse();
        buy.messageResponse = Town.Ok();
        for (int i = 0; i < 10; i++)
        {
            // Ten modules for the ten-times buy; only the last one has a multiple, 2, so exactly
            // one crit label is expected and the final "_get" shows that module's 30009.
            buy.buyModule.Add(new BuyModule { moneyCount = 30000 + i, multiple = i == 9 ? 2 : 0 });
        }
        server.Reply(CMD.CMD_BUY_COIN, buy);
        Click("UIMoneyTreePanel/_btn10");
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_count \"11/20\""); }));
        Assert.Equal(10, server.Requests<BuyMoneyRequest>(CMD.CMD_BUY_COIN)[1].count);
        // While the ten rewards play out the close button is absent; after 5.5 s it must be back,
        // so the panel cannot be closed halfway through.
        Assert.Null(Commands.FindObject("UIMoneyTreePanel/_btnClose"));
        Town.Run(5.5f);
        screen = Commands.Show();
        Assert.Contains("_get \"30009\"", screen);
        Assert.Contains("_crit \"暴击x2\"", screen);
        // Counts every crit label in the dump; modules with multiple 0 must not add one.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "_crit \""));
        Assert.NotNull(Commands.FindObject("UIMoneyTreePanel/_btnClose"));

        Click("UIMoneyTreePanel/_btnClose");
        Town.Run(0.5f);
        Assert.Null(Commands.FindObject("UIMoneyTreePanel"));
    }

    [Fact]
    public void MoneyTreePromptsWhenDiamondsOrBuysRunShort()
    {
        TestServer server = Town.Server;
        PlayerInfo player = Game.getGame()._playerInfo;
        player._VIP = 0;
        player._buyCoinCount = 0;
        // Five diamonds is below the single-buy cost, which is enough to trigger the top-up
        // prompt.
        SetMoney(server, 5);
        // Remembers how many buy requests have been sent, so the test can show that none of the
        // three refusals below reach the server.
        int sent = server.Count(CMD.CMD_BUY_COIN);
        Click("_moneyItem/_plusButton");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UIMoneyTreePanel") != null; }));

        // Too few diamonds: the top-up question; cancelling buys nothing.
        Click("UIMoneyTreePanel/_btn1");
        Town.Run(0.2f);
        Assert.Contains("钻石不足,是否前往充值?", Commands.Show());
        // Button2 declines the prompt; the panel stays open for the next case.
        Click("WSMessageBox/Button2");

        // Ten more than VIP 0 allows: the offer of the VIP page.
        SetMoney(server, 1000);
        // With VIP 0 and 1000 diamonds, the ten-times buy asks for more buys than that level
        // allows and leads to the VIP prompt instead.
        Click("UIMoneyTreePanel/_btn10");
        Town.Run(0.2f);
        Assert.Contains("今天已经购买0次了，升级VIP等级可以获得更多购买次数", Commands.Show());
        Click("WSMessageBox/Button2");

        // At the top VIP level with its buys used up: come back tomorrow.
        player._VIP = 3;
        // VIP 3 with 30 buys used is the used-up case; Button1 only closes this box.
        player._buyCoinCount = 30;
        Click("UIMoneyTreePanel/_btn1");
        Town.Run(0.2f);
        Assert.Contains("今天的次数已用完，明天再来吧", Commands.Show());
        Click("WSMessageBox/Button1");
        Town.Run(0.2f);
        Assert.Null(Commands.FindObject("WSMessageBox"));
        Assert.Equal(sent, server.Count(CMD.CMD_BUY_COIN));

        // Restores the VIP level and buy count so later tests see the player as before.
        player._VIP = 0;
        player._buyCoinCount = 0;
        Click("UIMoneyTreePanel/_btnClose");
        Town.Run(0.5f);
        Assert.Null(Commands.FindObject("UIMoneyTreePanel"));
    }

    /// <summary>
    /// Creates a bare GameObject with the given component and, when a parent is given, nests it
    /// under that parent so it can be found by path and is destroyed along with it.
    /// </summary>
    private static T Make<T>(string name, GameObject parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Gives a loop animation a child sprite, a name prefix and three frames. Frame names are built
    /// from the prefix, so the first frame of prefix "hit" is expected to read "hit0".
    /// </summary>
    private static UISprite EffectSprite(SPLoopAni ani, string prefix)
    {
        ani._sprite = Make<UISprite>("_sprite", ani.gameObject);
        ani._spritePrefix = prefix;
        ani._frameCount = 3;
        return ani._sprite;
    }

    [Fact]
    public void SoundsAnimationsAndEffectsDoWhatTheirScriptsSay()
    {
        TestServer server = Town.Server;
        // LookAtCamera takes its scale at start and turns to the camera every tenth frame.
        LookAtCamera look = Make<LookAtCamera>("look");
        Transform cam = Camera.main.transform;
        look.transform.position = cam.position + new Vector3(0, 0, 10);
        // One frame is enough for the start-up scale of 0.5 and the first turn toward the camera,
        // which sits 10 units back along z, hence a forward of (0, 0, -1).
        Program.RunFrame();
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), look.transform.localScale);
        Assert.True(Vector3.Distance(new Vector3(0, 0, -1), look.transform.forward) < 0.01f);
        look.transform.position = cam.position + new Vector3(10, 0, 0);
        // After the move to +x a single frame must leave the facing unchanged; only after nine
        // more frames, the tenth since the last turn, must it face (-1, 0, 0).
        Program.RunFrame();
        Assert.True(Vector3.Distance(new Vector3(0, 0, -1), look.transform.forward) < 0.01f);
        for (int i = 0; i < 9; i++)
        {
            Program.RunFrame();
        }
        Assert.True(Vector3.Distance(new Vector3(-1, 0, 0), look.transform.forward) < 0.01f);

        // A sword hit plays the button's effect only with mark 1; the turn-back one shows its
        // effect until the frames have run.
        BattleButtonEvent button = Make<BattleButtonEvent>("button");
        button._effect = Make<SPLoopAni>("effect", button.gameObject);
        UISprite buttonSprite = EffectSprite(button._effect, "hit");
        // With the default mark the hit must leave the sprite name empty; setting _mark to 1 makes
        // the same call show frame "hit0".
        button.OnSwordHit();
        Assert.True(string.IsNullOrEmpty(buttonSprite.spriteName));
        button._mark = 1;
        button.OnSwordHit();
        Assert.Equal("hit0", buttonSprite.spriteName);
        BattleTurnBackEvent turnBack = Make<BattleTurnBackEvent>("turnBack");
        UISprite backSprite = EffectSprite(turnBack.gameObject.AddComponent<SPEffect>(), "back");
        // The effect sprite starts hidden, so its activation can only come from the sword hit; 0.5
        // s later its frames have run and it must be hidden again.
        backSprite.gameObject.SetActive(false);
        turnBack.OnSwordHit();
        Assert.True(backSprite.gameObject.activeSelf);
        Town.Run(0.5f);
        Assert.False(backSprite.gameObject.activeSelf);

        foreach (Component c in new Component[] { look, button, turnBack })
        {
            Object.Destroy(c.gameObject);
        }
    }

    [Fact]
    public void ITweenQueueRunsItsStepsInOrderThenCallsBackAndGoes()
    {
        TestServer server = Town.Server;
        GameObject target = new GameObject("walker");
        iTweenQueue queue = Make<iTweenQueue>("queue");
        List<System.Collections.Hashtable> steps = new List<System.Collections.Hashtable>();
        steps.Add(iTween.Hash("position", new Vector3(1, 0, 0), "time", 0.5f));
        steps.Add(iTween.Hash("position", new Vector3(1, 0, 4), "time", 0.5f, "delay", 0.5f));
        int called = 0;
        // The first step takes 0.5 s, and the second waits 0.5 s then runs 0.5 s, so the callback
        // is due after about 1.5 s.
        queue.Run(target, steps, delegate(GameObject go) { called++; });
        // The caller's list still holds both steps after Run, so the queue does not remove steps
        // from the list it was given.
        Assert.Equal(2, steps.Count);

        // At 0.6 s the second step is still running, so the callback must not have run yet.
        Town.Run(0.6f);
        Assert.Equal(0, called);
        // By 1.8 s in total both steps are done: the callback ran exactly once and the queue's own
        // object has been destroyed.
        Town.Run(1.2f);
        Assert.Equal(1, called);
        Assert.Null(Commands.FindObject("queue"));
        Object.Destroy(target);
    }

    [Fact]
    public void HaloSceneAndRoleNodesFollowTheirRules()
    {
        TestServer server = Town.Server;
        // A general's halo is sized by its radius; only a boss's keeps its animator and gets the boss texture.
        GameObject haloObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/GeneralHalo", ".prefab", typeof(GameObject), true);
        GeneralHalo halo = haloObj.GetComponent<GeneralHalo>();
        // The scale is twice the radius on x and z with zero y, so radius 1.5 gives (3, 0, 3);
        // without the boss flag the animator stays disabled.
        halo.Init(1.5f, Color.red);
        Assert.Equal(new Vector3(3f, 0f, 3f), haloObj.transform.localScale);
        Assert.Equal(1.5f, halo.GetRadius());
        Assert.True(halo.IsVisible());
        Assert.False(haloObj.GetComponent<Animator>().enabled);
        halo.Enabled(false);
        Assert.False(halo.IsVisible());
        GameObject bossObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/GeneralHalo", ".prefab", typeof(GameObject), true);
        // The third argument marks a boss: its animator must stay enabled and its material must
        // carry a texture.
        bossObj.GetComponent<GeneralHalo>().Init(5f, Color.green, true);
        Assert.True(bossObj.GetComponent<Animator>().enabled);
        Assert.NotNull(bossObj.GetComponent<MeshRenderer>().material.mainTexture);

        // A scene's opening animation calls back once it has run through; pausing hides the scene
        // and its listed objects, resuming shows them again.
        GameObject sceneObj = new GameObject("sceneConfig");
        // The Animator is added before SceneConfig so the config finds one when it starts its
        // opening animation.
        sceneObj.AddComponent<Animator>();
        SceneConfig scene = sceneObj.AddComponent<SceneConfig>();
        GameObject extra = new GameObject("extra");
        scene._pauseObjList.Add(extra);
        int ended = 0;
        scene._delegate = delegate { ended++; };
        // At 0.5 s the opening animation has not finished; by 1.5 s the callback has run once and
        // the animator is disabled.
        Town.Run(0.5f);
        Assert.Equal(0, ended);
        Town.Run(1f);
        Assert.Equal(1, ended);
        Assert.False(sceneObj.GetComponent<Animator>().enabled);
        // Pausing must deactivate both the scene object and every object in _pauseObjList;
        // resuming must turn both back on.
        scene.PauseScene();
        Assert.False(sceneObj.activeSelf);
        Assert.False(extra.activeSelf);
        scene.ResumeScene();
        Assert.True(sceneObj.activeSelf);
        Assert.True(extra.activeSelf);

        // Follow nodes are the same bones as the plain ones; a node without a bone is none.
        GameObject general = (GameObject)PGResouceManage.Instance.InstantiateRes("/Model/General/general_1", ".prefab", typeof(GameObject), true);
        RoleNodeManage nodes = general.GetComponent<RoleNodeManage>();
        RoleNode head = nodes.GetRoleNode(RoleNodeType.ROLE_NODE_FOLLOW_HEAD);
        // A follow node must hand back the same bone transform as the plain field, here _head, and
        // carry _follow true; FOOT_STAY carries false.
        Assert.Same(nodes._head, head._tranform);
        Assert.True(head._follow);
        Assert.False(nodes.GetRoleNode(RoleNodeType.FOOT_STAY)._follow);
        Assert.Same(nodes._armR, nodes.GetRoleNode(RoleNodeType.ARM_R_FOLLOW)._tranform);
        // The camera node is expected to come back null, not as a node without a transform.
        Assert.Null(nodes.GetRoleNode(RoleNodeType.ROLE_NODE_CAMERA));

        foreach (GameObject go in new GameObject[] { haloObj, bossObj, sceneObj, extra, general })
        {
            Object.Destroy(go);
        }
    }

    /// <summary>
    /// Instantiates the popup prefab and hands it to UIRootManage.AddChild under the centre anchor,
    /// returning the object that was added there so tests can reach its components.
    /// </summary>
    private static GameObject Popup(string path)
    {
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes(path, ".prefab", typeof(GameObject), false);
        return UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
    }

    [Fact]
    public void PopupsCheckTheirInputHandBackTheirResultAndClose()
    {
        TestServer server = Town.Server;
        // The input popup refuses empty and over-long text (CJK counts double), then hands it back.
        string entered = null;
        // The limit is 6 and each CJK character counts as 2: four CJK characters count 8 and are
        // refused, while two CJK characters plus "ab" count 2·2 + 2 = 6 and pass, so the limit
        // itself is allowed.
        Popup("/package_UI/Group/UIInputPanel").GetComponent<UIInputPanel>().Init("Invite", string.Empty, 6, delegate(string s) { entered = s; });
        // With the field still empty, Sure must show the empty-text prompt and must not call the
        // delegate.
        Click("UIInputPanel/_btnSure");
        Assert.Contains("请输入文字", Commands.Show());
        Commands.Run("type UIInputPanel/_input 刘备关羽");
        Click("UIInputPanel/_btnSure");
        Assert.Contains("超过限制长度:6", Commands.Show());
        Commands.Run("type UIInputPanel/_input 刘备ab");
        Click("UIInputPanel/_btnSure");
        Assert.Equal("刘备ab", entered);
        Town.Run(0.5f);
        Assert.Null(Commands.FindObject("UIInputPanel"));

        // Only a captain's remove button kicks the member.
        long kicked = 0;
        GameObject role = Popup("/package_UI/Group/UIRolePopup");
        // The first argument is the captain flag: with false, the remove button must leave kicked
        // at 0; with true it must pass member id 77.
        role.GetComponent<UIRolePopup>().SetDelegate(false, 77, null, delegate(long id) { kicked = id; });
        Click("UIRolePopup/_btnRemove");
        Assert.Equal(0, kicked);
        role.GetComponent<UIRolePopup>().SetDelegate(true, 77, null, delegate(long id) { kicked = id; });
        Click("UIRolePopup/_btnRemove");
        Assert.Equal(77, kicked);
        Town.Run(0.5f);
        Assert.Null(Commands.FindObject("UIRolePopup"));

        // The kill notice names killer then victim, own side green, and puts the icons beside the text.
        GameObject kill = Popup("/package_UI/Battle/KillPopBox");
        UIKillPopBox box = kill.GetComponent<UIKillPopBox>();
        int shown = 0;
        box.init(delegate { shown++; });
        // A null killer is shown as the enemy placeholder in red and its icon is hidden. The
        // own-side victim is named in green, with its icon in slot B.
        box.UpdateInfo(null, new GeneralUnitInfo { _name = "Guanyu", _isSelf = true, _icon = "g2" });
        Assert.Equal("[ff0000]对方武将 [-] 击杀了 [00ff00]Guanyu[-]", box._tipsLabel.text);
        Assert.False(box._iconA.gameObject.activeSelf);
        Assert.Equal("g2", box._iconB._icon.spriteName);
        // With both sides given, icon A must sit left of centre and icon B right of it, on either
        // side of the text.
        box.UpdateInfo(new GeneralUnitInfo { _name = "Zhangfei", _isSelf = true, _icon = "g3" }, new GeneralUnitInfo { _name = "Lubu", _icon = "g9" });
        Assert.Equal("[00ff00]Zhangfei[-] 击杀了 [ff0000]Lubu[-]", box._tipsLabel.text);
        Assert.True(box._iconA.transform.localPosition.x < 0 && box._iconB.transform.localPosition.x > 0);
        // With the victim left out, the victim is shown as the red enemy placeholder and icon B is
        // hidden.
        box.UpdateInfo(new GeneralUnitInfo { _name = "Zhangfei", _isSelf = true, _icon = "g3" });
        Assert.Equal("[00ff00]Zhangfei[-] 击杀了 [ff0000]对方武将[-]", box._tipsLabel.text);
        Assert.False(box._iconB.gameObject.activeSelf);
        // Ending the animation must call the init callback once and remove the box.
        box.OnAniFinished();
        Town.Run(0.1f);
        Assert.Equal(1, shown);
        Assert.Null(Commands.FindObject("KillPopBox"));

        // The skip button runs its callback and goes; the boss notice closes from its button after its tween.
        int skipped = 0;
        UIBattleSkip skip = Make<UIBattleSkip>("battleSkip");
        // ClickSkip must run the callback once and then destroy the skip object.
        skip.SetSkip(delegate { skipped++; });
        skip.ClickSkip();
        Town.Run(0.1f);
        Assert.Equal(1, skipped);
        Assert.Null(Commands.FindObject("battleSkip"));
        GameObject notice = new GameObject("bossActivity");
        // The notice is kept inactive while its fields are wired, so its start-up code only runs
        // once _btnClose and _tween are set.
        notice.SetActive(false);
        UIBossActivity activity = notice.AddComponent<UIBossActivity>();
        activity._btnClose = new GameObject("_btnClose");
        activity._btnClose.transform.parent = notice.transform;
        activity._tween = Make<TweenScale>("_tween", notice);
        notice.SetActive(true);
        Click("bossActivity/_btnClose");
        // At 0.1 s the close tween is still running and the notice must still exist; by 0.3 s it
        // must be gone.
        Town.Run(0.1f);
        Assert.NotNull(Commands.FindObject("bossActivity"));
        Town.Run(0.2f);
        Assert.Null(Commands.FindObject("bossActivity"));
    }
}
