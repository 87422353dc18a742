/*
 * Covers team boss raids and the group, mine and pyramid messages against the scripted test
 * server. Reply queues an answer to a client request and Push sends an unrequested message. The UI
 * is driven by commands, camera touches and direct clicks, and Town.RunUntil polls until the
 * screen or the server's request log shows the outcome. The game is shared across the "Game"
 * collection, so each test changes state inside try and undoes it in finally: it closes panels,
 * pushes operate 2 to remove any wild boss it added, and restores the fields it set. The private
 * helpers at the end build team, member and check replies and look up logged requests and scene
 * objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ixteTro;
using Object = UnityEngine.Object;

[Collection("Game")]
public class RaidTests
{
    [Fact]
    public void BossInstanceListsStagesAndTeamsAndCreatesOrJoinsATeam()
    {
        TestServer server = Town.Server;
        Game game = Game.getGame();
        int strength = game._playerInfo._dailyStrength;
        // Daily strength is set to 100 for the boss steps and the old value is put back in
        // finally.
        game._playerInfo._dailyStrength = 100;
        GroupListResponse list = new GroupListResponse();
        list.messageResponse = Town.Ok();
        // Tigers has 2 members, captain role 7 and boss 1 from the Team helper; the battle menu
        // later shows its count as 2/3.
        list.groupList.Add(Team(11, "Tigers", 2, 7));
        server.Reply(CMD.GROUP_LIST, list);
        GroupCreateResponse created = new GroupCreateResponse();
        created.messageResponse = Town.Ok();
        created.info = Team(12, "Mine", 2, 1);
        server.Reply(CMD.GROUP_CREATE, created);
        // Earlier tests may already have sent list requests, so the count now is the base index
        // into the request log for this test's requests.
        int lists = server.Count(CMD.GROUP_LIST);
        try
        {
            // A wild boss touched in the town, when the player stands near it, opens the boss page with that boss's teams.
            GroupWildBossListResponse bosses = new GroupWildBossListResponse();
            bosses.bosses.Add(new WildBossInfo { boss = new BossInfo { id = 2, uniqueId = 71 }, posId = 1 });
            server.Push(CMD.GROUP_WILD_BOSS_LIST, bosses);
            Assert.True(Town.RunUntil(delegate { return Find<RPGBossManage>() != null; }));
            // The player is walked next to the boss spawn first, because the boss page opens only
            // when the player stands near the boss.
            Touch(new Vector3(-35f, 0f, 15f));
            Assert.True(Town.RunUntil(delegate { return (Find<RPGManage>()._player.transform.position - new Vector3(-35f, 0f, 15f)).magnitude < 1f; }));
            Town.Run(0.5f);
            // Touching one unit above the boss's origin hits its body on screen and not the
            // ground.
            Touch(Find<RPGBossManage>().transform.position + Vector3.up);
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.GROUP_LIST) == lists + 1; }));
            // The team list request for the wild boss carries uniqueId 71 from the push.
            Assert.Equal(71, server.Requests<GroupListRequest>(CMD.GROUP_LIST)[lists].boss.uniqueId);
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_labelDes \"Boss 2 info.\""); }));
            Commands.Run("click UIBossPanel/_btnClose");
            Town.Run(0.2f);
            // lists now counts the wild boss's request, so the indices below point past it.
            lists++;

            // The battle menu's boss entry opens the instances.
            Commands.Run("click _btnFunBattle");
            Town.Run(0.2f);
            Commands.Run("click UIInstanceOverview/_btnBoss");
            // 2/3 is Tigers' member count in its row, so waiting for it means the team list has
            // been drawn.
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_labelMember \"2/3\""); }));
            string screen = Commands.Show();
            Assert.Contains("_labelName \"Instance 1\"", screen);
            Assert.Contains("_labelName \"Group Stage 2\"", screen);
            Assert.Contains("_labelLevel \"20级\"", screen);
            Assert.Contains("_labelName \"Boss 1 [FF0000]限制等级:10[-]\"", screen);
            Assert.Contains("_labelName \"Tigers\"", screen);
            Assert.Contains("_icon [equip_3]", screen);
            // On opening, the instance page asks for the teams of boss 1, the first stage's boss.
            Assert.Equal(1, server.Requests<GroupListRequest>(CMD.GROUP_LIST)[lists].boss.id);

            // The second stage chooses boss 2, whose team list is asked for; creating names the team.
            UICamera.Click(Find<UIBossInstance>()._tableView._cellList[2].gameObject);
            // Two requests past the base: the boss 1 list from opening and the one for boss 2 from
            // the stage click.
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.GROUP_LIST) == lists + 2; }));
            Assert.Equal(2, server.Requests<GroupListRequest>(CMD.GROUP_LIST)[lists + 1].boss.id);
            Commands.Run("click _btnCreateGroup");
            Town.Run(0.2f);
            Commands.Run("click UIInputPanel/_btnSure");
            // The queued create reply gives team id 12, and the client then checks that team, so a
            // check for 12 shows the create finished.
            Assert.True(Town.RunUntil(delegate { return Asked<GroupCheckRequest>(CMD.GROUP_CHECK, delegate(GroupCheckRequest r) { return r.id == 12; }); }));
            GroupCreateRequest create = server.Requests<GroupCreateRequest>(CMD.GROUP_CREATE)[0];
            // The input panel was confirmed unchanged, so the team name is its default, built from
            // the boss name and level.
            Assert.Equal("Boss 2 20级", create.name);
            Assert.Equal(2, create.boss.id);
            // The team panel opened after the create is closed before the listed team is clicked.
            Find<UIGroupPanel>().CloseNotCallback();
            Town.Run(0.2f);

            // A listed team opens its page, with boss 2's level limit; its open slot asks to join.
            GroupInfo tigers = Team(11, "Tigers", 2, 7);
            // Team always sets boss 1, so the id is changed to 2 here for the page to show boss
            // 2's level limit of 15.
            tigers.boss.id = 2;
            server.Reply(CMD.GROUP_CHECK, Check(tigers, Member(7, "Zhangfei", 30, true)));
            Commands.Run("click UIBossCell");
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("UIGroupCell2"); }));
            Assert.Contains("_labelBossLimit \"限制等级:15\"", Commands.Show());
            Commands.Run("click UIGroupCell2");
            // The join request must name team 11.
            Assert.True(Town.RunUntil(delegate { return Asked<GroupJoinRequest>(CMD.GROUP_MEMBER_JOIN, delegate(GroupJoinRequest r) { return r.id == 11; }); }));
        }
        finally
        {
            // Every open team panel is closed, since a test stopped midway may leave more than
            // one.
            foreach (UIGroupPanel panel in Object.FindObjectsOfType(typeof(UIGroupPanel)))
            {
                panel.CloseNotCallback();
            }
            Find<UIBossInstance>().Close();
            Find<UIInstanceOverview>().Close();
            // Operate 2 with uniqueId 71 removes the wild boss pushed above, so later tests do not
            // find it in town.
            GroupWildBossListResponse gone = new GroupWildBossListResponse { operate = 2 };
            gone.bosses.Add(new WildBossInfo { boss = new BossInfo { uniqueId = 71 } });
            server.Push(CMD.GROUP_WILD_BOSS_LIST, gone);
            Town.Run(0.5f);
            game._playerInfo._dailyStrength = strength;
        }
    }

    [Fact]
    public void TeamPanelReadiesInvitesKicksDisbandsAndStartsFollowingThePushes()
    {
        TestServer server = Town.Server;
        // The chat send count before the test is the index where the invite will appear in the
        // log.
        int sends = server.Count(CMD.CHANNEL_SEND_CHAT);
        // Team 5 has captain role 1, Liubei, who is not ready, and Zhangfei, role 7, who is ready.
        server.Reply(CMD.GROUP_CHECK, Check(Team(5, "Peach", 2, 1), Member(7, "Zhangfei", 30, true), Member(1, "Liubei", 12, false)));
        GroupPlayerStateResponse state = new GroupPlayerStateResponse();
        state.groupId = 5;
        state.bossId = 1;
        // A state push with group 5 puts the player in that team, which brings up the town's group
        // button.
        server.Push(CMD.GROUP_PLAYER_STATE, state);
        try
        {
            Assert.True(Town.RunUntil(delegate { return Commands.FindObject("RPGManageUIPanel/_btnGroup") != null; }));
            Commands.Run("click _btnGroup");
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("UIGroupCell2"); }));
            UIGroupPanel panel = Find<UIGroupPanel>();
            string screen = Commands.Show();
            // The captain comes first although Zhangfei has the higher level; one slot is open.
            Assert.True(screen.IndexOf("_name \"Liubei\"") < screen.IndexOf("_name \"Zhangfei\""));
            Assert.Contains("_btnDisband", screen);
            Assert.DoesNotContain("_btnLeave", screen);

            // Own generals open the picker, which takes at most the boss's 2 a player.
            Commands.Run("click UIGroupCell/_suqares0");
            Town.Run(0.2f);
            Assert.Contains("选择2名武将", Commands.Show());
            // Three cells are clicked against the two-general limit, and the ready request carries
            // only the two ids 11 and 13.
            Commands.Run("click UIGroupGeneralsFitter/_suqares0");
            Commands.Run("click UIGroupGeneralsFitter/_suqares2");
            Commands.Run("click UIGroupGeneralsFitter/_suqares1");
            Commands.Run("click UIGroupGeneralsFitter/_btnSure");
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.GROUP_MEMBER_READY) == 1; }));
            Assert.Equal(new List<long> { 11, 13 }, server.Requests<GroupMemberReadyRequest>(CMD.GROUP_MEMBER_READY)[0].generalsIds);

            GroupMemberUpdateResponse update = new GroupMemberUpdateResponse();
            update.members.Add(Member(7, "Zhangfei", 30, true));
            update.members.Add(Member(1, "Liubei", 12, true));
            update.members[1].officerInfos.Add(new ArenaPlayerOfficerInfo { dataId = 1, level = 5 });
            server.Push(CMD.GROUP_MEMBER_UPDATE, update);
            // The update adds an officer of level 5 to Liubei, so a label of 5 means the new
            // member data was drawn.
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_name \"5\""); }));
            Assert.DoesNotContain("sp_arrow_3", Commands.Show());

            // Ready again cancels; the cancel reply reopens the picker.
            GroupMemberCancelReadyResponse cancel = new GroupMemberCancelReadyResponse();
            cancel.messageResponse = Town.Ok();
            server.Reply(CMD.GROUP_MEMBER_CANCEL_READY, cancel);
            // Liubei is now ready, so the same button sends a cancel instead of a ready.
            Commands.Run("click UIGroupCell/_btnReady");
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("UIGroupGeneralsFitter"); }));
            Find<UIGroupGeneralsFitter>().Close();

            // The leader's open slot invites to the public chat; the popup on a member kicks.
            Commands.Run("click UIGroupCell2");
            Town.Run(0.2f);
            Commands.Run("click UIInputPanel/_btnSure");
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CHANNEL_SEND_CHAT) == sends + 1; }));
            // The invite text carries a group link with team id 5.
            Assert.Contains("[url=group:5]", server.Requests<SendChatInfoRequest>(CMD.CHANNEL_SEND_CHAT)[sends].chatContent);
            // Cell 1 is Zhangfei because the captain is listed first, so removing him sends role
            // id 7.
            UICamera.Click(panel._tableView._cellList[1].gameObject);
            Town.Run(0.2f);
            Commands.Run("click UIRolePopup/_btnRemove");
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.GROUP_MEMBER_RESIGN) == 1; }));
            Assert.Equal(7, server.Requests<GroupResignRequest>(CMD.GROUP_MEMBER_RESIGN)[0].roleId);

            // Disband is confirmed in the message box and start is clicked as well; the test waits
            // until one disband request and one enter-format request have been sent.
            Commands.Run("click _btnDisband");
            Commands.Run("click WSMessageBox/Button1");
            Commands.Run("click _btnStart");
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.GROUP_DISBAND) == 1 && server.Count(CMD.GROUP_ENTER_FORMAT) == 1; }));

        }
        finally
        {
            // Kicked: the panel closes itself and the town's group button goes.
            state.groupId = 0;
            state.reason = 4;
            server.Push(CMD.GROUP_PLAYER_STATE, state);
            Assert.True(Town.RunUntil(delegate { return Find<UIGroupPanel>() == null; }));
            // The message box shown on the kick is dismissed so it cannot block later tests.
            Commands.Run("click WSMessageBox/Button1");
            Town.Run(0.5f);
        }
    }

    [Fact]
    public void LootRollSendsWantOrPassAndShowsTheResults()
    {
        // The roll screen as BattleManage.ShowRoll opens it after a raid battle whose
        // GROUP_BATTLE_ITEM_START push filled the rolls (the battle itself runs only in the host).
        TestServer server = Town.Server;
        PGGroup group = Game.getGame()._playerInfo._group;
        // Liubei, role 1, and Zhangfei, role 7, are the members whose names the roll results show.
        group.SetMemberList(new List<GroupMemberInfo> { Member(1, "Liubei", 12, true), Member(7, "Zhangfei", 30, true) });
        group._groupBattleInfo._rollCountDown = 20;
        group._groupBattleInfo._rollList.Add(new PGGroupRollInfo { _id = 1, _itemId = 2002, _itemCount = 2 });
        group._groupBattleInfo._rollList.Add(new PGGroupRollInfo { _id = 2, _itemId = 3003, _itemCount = 1 });
        GroupBattleItemSelectResponse selected = new GroupBattleItemSelectResponse();
        selected.messageResponse = Town.Ok();
        server.Reply(CMD.GROUP_BATTLE_ITEM_SELECT, selected);
        bool closed = false;
        // The roll panel is made from its prefab and placed under the center anchor. Init's
        // callback sets closed, so the test can see that continue closed the panel.
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UI_Group_Boss_Roll", ".prefab", typeof(GameObject), false);
        UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab).GetComponent<UIGroupBossRoll>().Init(delegate { closed = true; });
        try
        {
            Town.Run(0.2f);
            Assert.Contains("_labelName \"[00A2FF]Equip 3[-]\"", Commands.Show());
            // Rolling on the first cell sends want for item 1, and closing the cloned cell sends
            // pass for item 2. The two requests must carry those ids and want flags in that order.
            Commands.Run("click _originalCell/_btnRoll");
            Commands.Run("click _originalCell(Clone)/_btnClose");
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.GROUP_BATTLE_ITEM_SELECT) == 2; }));
            List<GroupBattleItemSelectRequest> sent = server.Requests<GroupBattleItemSelectRequest>(CMD.GROUP_BATTLE_ITEM_SELECT);
            Assert.True(sent[0].id == 1 && sent[0].isWant && sent[1].id == 2 && !sent[1].isWant);

            // Role 1 wants item 1 with 88, role 7 passes item 1 and role 1 passes item 2. The item
            // end names role 1 the winner of item 1, and the battle end brings up continue.
            server.Push(CMD.GROUP_BATTLE_ITEM_SELECT_PUSH, new GroupBattleItemSelectResultResponse { id = 1, roleId = 1, isWant = true, rollNumber = 88 });
            server.Push(CMD.GROUP_BATTLE_ITEM_SELECT_PUSH, new GroupBattleItemSelectResultResponse { id = 1, roleId = 7 });
            server.Push(CMD.GROUP_BATTLE_ITEM_SELECT_PUSH, new GroupBattleItemSelectResultResponse { id = 2, roleId = 1 });
            server.Push(CMD.GROUP_BATTLE_ITEM_END, new GroupBattleItemEndResponse { id = 1, roleId = 1 });
            server.Push(CMD.GROUP_BATTLE_END, new GroupBattleEndResponse());
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_btnContinue") && Commands.Show().Contains("Item 2\\nx2"); }));
            string screen = Commands.Show();
            // Wanting greys the roll and hides pass; passing hides that item; the winner's line is lit.
            Assert.DoesNotContain("_originalCell(Clone)", screen);
            // The tip names Liubei, role 1, the winner given in the item end.
            Assert.Equal("Liubei", Find<UIGroupBossRollTip>()._labelName.text);
            Assert.False(Find<UIGroupBossRoll>()._originalCell._btnClose.activeSelf);
            Assert.Contains("_labelChoose \"[00FF18]需求[-][FFFFFF]88点[-]\"\n              _bg [bg_boss1]", screen);
            Assert.Contains("_labelName \"Zhangfei\"\n              _labelChoose \"[AFAFAF]放弃[-]\"\n              _bg [sp_zhuanpanpaihang]", screen);
            Commands.Run("click _btnContinue");
            Assert.True(closed);
        }
        finally
        {
            // If the test stopped before continue, the roll panel is removed by hand.
            if (!closed)
            {
                UIRootManage.DelChild(Find<UIGroupBossRoll>().gameObject);
            }
            // The group object lives on the shared player info, so its rolls and members are
            // emptied for later tests.
            group._groupBattleInfo._rollList.Clear();
            group.SetMemberList(new List<GroupMemberInfo>());
            Town.Run(1f);
        }
    }

    [Fact]
    public void GroupMineAndPyramidMessagesUpdateThePlayerState()
    {
        TestServer server = Town.Server;
        PlayerInfo player = Game.getGame()._playerInfo;
        // The money check count before the test is the base; each group join or leave must add one
        // to it.
        int money = server.Count(CMD.CMD_PLAYER_MONEY_CHECK);
        try
        {
            // Joining asks for the money; the leader's disband (reason 2) asks again and tells why.
            GroupPlayerStateResponse state = new GroupPlayerStateResponse();
            state.groupId = 6;
            state.bossId = 2;
            server.Push(CMD.GROUP_PLAYER_STATE, state);
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CMD_PLAYER_MONEY_CHECK) == money + 1; }));
            Assert.Equal(6, player._group._groupId);
            Assert.Equal(2, player._group._bossId);
            state.groupId = 0;
            state.reason = 2;
            server.Push(CMD.GROUP_PLAYER_STATE, state);
            Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("队长主动解散了队伍"); }));
            Assert.Equal(0, player._group._groupId);
            Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CMD_PLAYER_MONEY_CHECK) == money + 2; }));
            Commands.Run("click WSMessageBox/Button1");

            // Wild bosses: 0 adds, 1 replaces the one of the same uniqueId, 2 removes.
            GroupWildBossListResponse bosses = new GroupWildBossListResponse();
            bosses.bosses.Add(new WildBossInfo { boss = new BossInfo { id = 1, uniqueId = 71 }, posId = 1 });
            bosses.bosses.Add(new WildBossInfo { boss = new BossInfo { id = 2, uniqueId = 72 }, posId = 2 });
            server.Push(CMD.GROUP_WILD_BOSS_LIST, bosses);
            // The same response is sent again with operate 1 and only boss 71, now at state 1. The
            // replaced entry ends up last, so 72 comes first and 71 second with state 1.
            bosses.operate = 1;
            bosses.bosses.RemoveAt(1);
            bosses.bosses[0].state = 1;
            server.Push(CMD.GROUP_WILD_BOSS_LIST, bosses);
            Assert.True(Town.RunUntil(delegate { return player._group.GetWildBossList().Count == 2 && player._group.GetWildBossList()[1]._info.state == 1; }));
            Assert.Equal(72, player._group.GetWildBossList()[0]._info.boss.uniqueId);
            bosses.operate = 2;
            // Operate 2 still lists only boss 71, so just 72 remains; finally removes it.
            server.Push(CMD.GROUP_WILD_BOSS_LIST, bosses);
            Assert.True(Town.RunUntil(delegate { return player._group.GetWildBossList().Count == 1; }));

            MinePlayerStateResponse mine = new MinePlayerStateResponse();
            mine.state = 2;
            mine.holdeId = 33;
            // The mine push copies state 2 and holdeId 33 into the player's world mine.
            server.Push(CMD.MINE_PLAYER_STATE, mine);
            Assert.True(Town.RunUntil(delegate { return player._worldMine._playerHoleId == 33; }));
            Assert.Equal(2, player._worldMine._playerState);

            // The child list brings nodes and rewards (sorted by id); a failed reward list keeps them.
            PyramidChildListResponse children = new PyramidChildListResponse();
            children.messageResponse = Town.Ok();
            children.childs.Add(new PyramidChildInfo());
            // Rewards arrive as 3 then 1, and after sorting id 1 comes first.
            children.rewards.Add(new RewardInfo { id = 3 });
            children.rewards.Add(new RewardInfo { id = 1 });
            server.Push(CMD.PYRAMID_CHILD_LIST, children);
            PyramidParentRewardListResponse failed = new PyramidParentRewardListResponse();
            // State 1 marks the parent reward list as failed, so reward 9 is not taken in and the
            // count stays at 2.
            failed.messageResponse = new MessageResponse { state = 1, msg = "no" };
            failed.rewards.Add(new RewardInfo { id = 9 });
            server.Push(CMD.PYRAMID_PARENT_REWARD_LIST, failed);
            PyramidGetRewardResponse got = new PyramidGetRewardResponse();
            got.messageResponse = Town.Ok();
            got.dropResult = new DropResult();
            got.id = 3;
            // Getting reward 3 records one use on it; after sorting it sits at index 1.
            server.Push(CMD.PYRAMID_GET_REWARD, got);
            Assert.True(Town.RunUntil(delegate { return player._pyramid._rewards.Count == 2 && player._pyramid._rewards[1].useCount == 1; }));
            Assert.Equal(1, player._pyramid._rewards[0].id);
            Assert.Single(player._pyramid._nodes);
            // After these pushes the pyramid button shows its red point.
            Assert.Contains("_btnPyramid\n        UpdateState [red_point]", Commands.Show());
        }
        finally
        {
            // Award panels that the reward pushes may have opened are deleted.
            foreach (UIAwardManage award in Object.FindObjectsOfType(typeof(UIAwardManage)))
            {
                UIRootManage.DelChild(award.gameObject);
            }
            GroupWildBossListResponse gone = new GroupWildBossListResponse();
            gone.operate = 2;
            gone.bosses.Add(new WildBossInfo { boss = new BossInfo { uniqueId = 72 } });
            server.Push(CMD.GROUP_WILD_BOSS_LIST, gone);
            // The mine and pyramid fields are cleared by hand, since the pushes above set them on
            // the shared player info.
            player._worldMine._playerState = 0;
            player._worldMine._playerHoleId = 0;
            player._pyramid._nodes.Clear();
            player._pyramid._rewards.Clear();
            Town.Run(0.5f);
        }
    }

    private static bool Asked<T>(CMD cmd, Predicate<T> match)
    {
        // Matches against every logged request of that command, so a request from an earlier step
        // or test also counts.
        return Town.Server.Requests<T>(cmd).Exists(match);
    }

    /// <summary>
    /// Touches the screen where the main camera sees that point.
    /// </summary>
    private static void Touch(Vector3 point)
    {
        // The screen point is cut to int for the touch command, with 0.1 s between down and up.
        Vector3 screen = Camera.main.WorldToScreenPoint(point);
        Commands.Run("touch down " + (int)screen.x + " " + (int)screen.y);
        Town.Run(0.1f);
        Commands.Run("touch up " + (int)screen.x + " " + (int)screen.y);
    }

    private static T Find<T>() where T : Object
    {
        // Returns the first active object of that type, or null when there is none.
        return (T)Object.FindObjectOfType(typeof(T));
    }

    private static GroupInfo Team(int id, string name, int members, long captain)
    {
        // Every team made here is for boss 1, and tests change boss.id where another boss is
        // needed. members sets only the count, not a member list.
        GroupInfo info = new GroupInfo();
        info.id = id;
        info.name = name;
        info.memberCount = members;
        info.boss = new BossInfo { id = 1 };
        info.roleInfo = new RoleCardInfo { roleId = captain };
        return info;
    }

    private static GroupMemberInfo Member(long roleId, string name, int level, bool ready)
    {
        GroupMemberInfo member = new GroupMemberInfo();
        member.roleInfo = new RoleCardInfo { roleId = roleId, roleName = name, roleLevel = level };
        member.isReady = ready;
        return member;
    }

    private static GroupCheckResponse Check(GroupInfo info, params GroupMemberInfo[] members)
    {
        // Builds an OK check reply that holds the team and its members in the order given, which
        // is the order the tests expect them listed.
        GroupCheckResponse check = new GroupCheckResponse();
        check.messageResponse = Town.Ok();
        check.info = info;
        check.members.AddRange(members);
        return check;
    }
}
