/*
 * Drives the battle flow of the running game through Commands and the shared TestServer. Each test
 * sets the server's reply before the click that sends the matching request, and pushes server
 * messages to play the fight's events. It then polls with Town.RunUntil until the UI or the logged
 * requests show the result. OpenFormation, StartFight and Kill build on one another in that order,
 * and ContinueToTown brings the game back to the town panel so the next test starts from there.
 * Request counts are taken before an action so that only requests sent after it are checked,
 * because the server's log spans every test.
 */
using System.Collections.Generic;
using ixteTro;
using Xunit;

/// <summary>
/// All tests in the "Game" collection share one running game and server, so xUnit runs them one
/// after another and never in parallel.
/// </summary>
[Collection("Game")]
public class BattleTests
{
    /// <summary>
    /// Asserts the object exists first, so a missing target fails at this click rather than at a
    /// later check. It then runs the town for 0.3 seconds so the click's effects are in place
    /// before the next step.
    /// </summary>
    private static void Click(string path)
    {
        Assert.NotNull(Commands.FindObject(path));
        Commands.Run("click " + path);
        Town.Run(0.3f);
    }

    /// <summary>
    /// The phase is "down", "move" or "up". The coordinates are formatted with the invariant
    /// culture so the command always uses a dot as the decimal separator, e.g. 512.5 and never
    /// 512,5, whatever the machine's locale.
    /// </summary>
    private static void Touch(string phase, UnityEngine.Vector3 screen)
    {
        Commands.Run("touch " + phase + " " + screen.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + screen.y.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Town.Run(0.2f);
    }

    /// <summary>
    /// Every unit gets the same stats: force 100, intellect 80, 1000 HP at full, speed 5 and level
    /// 10. Only the ids and the cell vary. The buff checks later read force against this base,
    /// expecting 110 while a +10 force buff holds and 100 after it ends.
    /// </summary>
    private static FightUnit Unit(long id, int dataId, int x, int y)
    {
        return new FightUnit { officerId = id, dataId = dataId, force = 100, intellect = 80, hp = 1000, hpPercent = 1, speed = 5, position = new Tag { x = x, y = y }, level = 10 };
    }

    /// <summary>
    /// From the town's mission label to the stage map, its fight button, and the formation past its guide.
    /// </summary>
    private static void OpenFormation(TestServer server, Formation saved)
    {
        // The reply is set before any click so that the formation request made on the way to the
        // formation gets it.
        server.Reply(CMD.CMD_GET_FORMATION, new ShowFormationResponse { messageResponse = Town.Ok(), formation = saved });
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("RPGManageUIPanel/_labelMission") != null; }));
        Click("RPGManageUIPanel/_labelMission");
        Click("UI_Task_Map/_btnFight");
        // The formation guide may or may not show. Each poll clicks it away if it is there, and
        // the wait ends once the start button exists.
        Assert.True(Town.RunUntil(delegate
        {
            if (Commands.FindObject("UI_Guide_Formation") != null)
            {
                Commands.Run("click UI_Guide_Formation");
            }
            return Commands.FindObject("UIFormationOperatePanel/_btnStart") != null;
        }));
    }

    /// <summary>
    /// Starts the fight from the formation: ours (11, 12) against one enemy (21), who come to blows;
    /// returns the talk clicked through on the way, if any.
    /// </summary>
    private static string StartFight(TestServer server)
    {
        // Our units 11 and 12 stand on cells (2,1) and (4,1), with enemy 21 on (3,1) between them.
        // The 90-second limit gives the count-down label a value to check.
        FightStartResponse start = new FightStartResponse { messageResponse = Town.Ok(), timeLimit = 90 };
        start.fightUnits.Add(Unit(11, 1, 2, 1));
        start.fightUnits.Add(Unit(12, 2, 4, 1));
        start.targetFightUnits.Add(Unit(21, 3, 3, 1));
        server.Reply(CMD.CMD_PVE_START, start);
        // The save and fight-info requests that follow the start also need replies, so they are
        // set before the click.
        server.Reply(CMD.CMD_SAVE_FORMATION, new SetUpFormationResponse { messageResponse = Town.Ok() });
        server.Reply(CMD.CMD_FIGHT_INFO_CHANGE, new FightInfoChangeResponse { messageResponse = Town.Ok() });
        // Counting the fight-info changes already logged lets the wait look only at this fight's.
        // For example, with 4 logged, GetRange(4, Count - 4) skips those 4.
        int before = server.Count(CMD.CMD_FIGHT_INFO_CHANGE);
        Click("UIFormationOperatePanel/_btnStart");
        string talk = null;
        // Each poll clicks through any talk panel and keeps its text. The wait ends once a new
        // fight-info change reports a unit in the attack status.
        Assert.True(Town.RunUntil(delegate
        {
            if (Commands.FindObject("UITalkPanel/_label") != null)
            {
                talk = Commands.FindObject("UITalkPanel/_label").GetComponent<UILabel>().text;
                Commands.Run("click UITalkPanel");
            }
            List<FightInfoChangeRequest> changes = server.Requests<FightInfoChangeRequest>(CMD.CMD_FIGHT_INFO_CHANGE);
            return changes.GetRange(before, changes.Count - before).Exists(delegate(FightInfoChangeRequest r)
            {
                return r.fightInfos.Exists(delegate(FightInfo f) { return f.unitStatus == UnitStatus.attack; });
            });
        }));
        // Null when no talk panel showed before the units attacked.
        return talk;
    }

    private static void Kill(TestServer server)
    {
        // A physical hit of -1000 from our unit 12 equals the whole 1000 HP that Unit gives enemy
        // 21. The matching kill info names the same pair.
        BuffStartResponse hit = new BuffStartResponse { isOver = true };
        hit.fightBuffInfos.Add(new FightBuffInfo { officerId = 12, targetOfficerId = 21, buffValue = -1000, buffType = BuffType.physic });
        hit.killInfos.Add(new killInfo { officerId = 12, targetOfficerId = 21 });
        server.Push(CMD.CMD_BUFF_START, hit);
        // The kill pop box is the sign that the push was handled.
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("KillPopBox") != null; }));
    }

    private static BattleManage Battle()
    {
        // FindObjectOfType returns null when no BattleManage is in the scene, so this gives null
        // outside a fight.
        return (BattleManage)UnityEngine.Object.FindObjectOfType(typeof(BattleManage));
    }

    /// <summary>
    /// Waits for the fight to tell the server a skill or combo (by caster or combo id) has been shown,
    /// checks the fight stands still until the server ends the pause, then ends it.
    /// </summary>
    private static void EndPause(TestServer server, int before, long id)
    {
        // Only end-pause requests logged after index "before" are searched. The id is the caster's
        // officer id for a skill, or the combo id for a combo.
        Assert.True(Town.RunUntil(delegate
        {
            List<endPauseRequest> ends = server.Requests<endPauseRequest>(CMD.CMD_END_PAUSE);
            return ends.Count > before && ends.GetRange(before, ends.Count - before).Exists(delegate(endPauseRequest r) { return r.officerId == id; });
        }));
        // The count-down read once the pause is reported must stay the same for 1.5 seconds. After
        // the server's PauseEnd push, it must have moved within another 1.5 seconds.
        string countDown = Commands.FindObject("UIBattlePanel/_labelCountDown").GetComponent<UILabel>().text;
        Town.Run(1.5f);
        Assert.Equal(countDown, Commands.FindObject("UIBattlePanel/_labelCountDown").GetComponent<UILabel>().text);
        server.Push(CMD.CMD_PAUSE_END, new PauseEndResponse());
        Town.Run(1.5f);
        Assert.NotEqual(countDown, Commands.FindObject("UIBattlePanel/_labelCountDown").GetComponent<UILabel>().text);
    }

    private static FightBuffInfo Buff(long officer, long target, BuffType type, int buffId, float value)
    {
        // currentSpeed 5 matches the speed Unit gives every unit.
        return new FightBuffInfo { officerId = officer, targetOfficerId = target, buffType = type, buffId = buffId, buffValue = value, currentSpeed = 5 };
    }

    private static void ContinueToTown()
    {
        // Continue on the result screen leads to the stage map, whose close button leads to the
        // town. The last wait confirms the town panel is listed again.
        Click("_btnContinue");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Task_Map/_btnClose") != null; }));
        Click("UI_Task_Map/_btnClose");
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("RPGManageUIPanel"); }));
    }

    [Fact]
    public void TheFormationPlacesThePlayersLineUpLetsAGeneralBeDraggedAndSavesItWhenClosed()
    {
        TestServer server = Town.Server;
        // The saved formation puts general 11 as front attack on our cell 2_1. The save after the
        // drag must keep his id and type and carry the new cell.
        Formation saved = new Formation();
        saved.teamUnits.Add(new TeamUnit { officerId = 11, position = new Tag { x = 2, y = 1 }, teamType = TeamType.frontAttack });
        OpenFormation(server, saved);
        UnityEngine.GameObject model = Commands.FindObject("General 1");
        // The enemy general stands on enemy cell 5_1.
        Assert.Equal(Commands.FindObject("_enemyParent/5_1").transform.position, Commands.FindObject("Npc General 1").transform.position);
        UnityEngine.Camera camera = ((UIBattleFormation)UnityEngine.Object.FindObjectOfType(typeof(UIBattleFormation)))._camera;
        // The touch aims 2 units above the model's position, at its body rather than the floor.
        // Moving and lifting over our cell 5_2 drops him there.
        Touch("down", camera.WorldToScreenPoint(model.transform.position + UnityEngine.Vector3.up * 2f));
        Touch("move", camera.WorldToScreenPoint(Commands.FindObject("_ownParent/5_2").transform.position));
        Touch("up", camera.WorldToScreenPoint(Commands.FindObject("_ownParent/5_2").transform.position));
        Assert.Equal(Commands.FindObject("_ownParent/5_2").transform.position, model.transform.position);

        // The request at index "saves" is then the first save after this point, the one the close
        // button sends.
        int saves = server.Count(CMD.CMD_SAVE_FORMATION);
        Click("UIFormationOperatePanel/_btnClose");
        Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CMD_SAVE_FORMATION) > saves; }));
        // teamUnits[0] is general 11, the formation's only unit. After the drop on 5_2 his cell is
        // x 5, y 2.
        TeamUnit unit = server.Requests<SetUpFormationRequest>(CMD.CMD_SAVE_FORMATION)[saves].formation.teamUnits[0];
        Assert.Equal(11, unit.officerId);
        Assert.Equal(5, unit.position.x);
        Assert.Equal(2, unit.position.y);
        Assert.Equal(TeamType.frontAttack, unit.teamType);
        // The formation panel is gone after closing, and the stage map is closed next.
        Assert.Null(Commands.FindObject("UIFormationOperatePanel"));
        Click("UI_Task_Map/_btnClose");
    }

    [Fact]
    public void TheUnitTheFormationGuidePlacesIsPickedUpWhenTouched()
    {
        TestServer server = Town.Server;
        // Stage 101's first guide step puts a spear unit, which is no general of the player's, on our cell 2_2.
        server.Reply(CMD.CMD_GET_FORMATION, new ShowFormationResponse { messageResponse = Town.Ok(), formation = new Formation() });
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("RPGManageUIPanel/_labelMission") != null; }));
        Click("RPGManageUIPanel/_labelMission");
        Click("UI_Task_Map/_btnFight");
        // Unlike OpenFormation, the guide is not clicked away first. The wait only ends once its
        // unit exists.
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("枪兵") != null; }));
        UnityEngine.Vector3 cell = Commands.FindObject("_ownParent/2_2").transform.position;
        UnityEngine.Camera camera = ((UIBattleFormation)UnityEngine.Object.FindObjectOfType(typeof(UIBattleFormation)))._camera;
        // A down touch above cell 2_2 picks the unit up. While held, it sits half a unit above the
        // cell.
        Touch("down", camera.WorldToScreenPoint(cell + UnityEngine.Vector3.up * 2f));
        Assert.Equal(cell + UnityEngine.Vector3.up * 0.5f, Commands.FindObject("枪兵").transform.position);
        // The remaining guide steps are clicked through until the close button shows.
        Touch("up", camera.WorldToScreenPoint(cell + UnityEngine.Vector3.up * 2f));
        Assert.True(Town.RunUntil(delegate
        {
            if (Commands.FindObject("UI_Guide_Formation") != null)
            {
                Commands.Run("click UI_Guide_Formation");
            }
            return Commands.FindObject("UIFormationOperatePanel/_btnClose") != null;
        }));
        Click("UIFormationOperatePanel/_btnClose");
        Click("UI_Task_Map/_btnClose");
    }

    [Fact]
    public void AFightStartedFromTheFormationRunsUntilTheServerEndsItAndTheWinShowsStarsAndDrops()
    {
        TestServer server = Town.Server;
        OpenFormation(server, new Formation());
        StartFight(server);
        Kill(server);
        // The first fight-start request ever logged carries a stage id above zero.
        Assert.True(server.Requests<FightStartRequest>(CMD.CMD_PVE_START)[0].stageId > 0);
        Assert.Contains("击杀了 [ff0000]General 3", Commands.Show());
        Assert.Contains("_originCell(Clone)", Commands.Show());

        // A three-star win with 50 diamonds. The screen must list the diamond icon and the count
        // "x50", and the wait is on _starList2.
        FightEndResponse end = new FightEndResponse { isVictory = true, star = 3, dropResults = new DropResult { diamond = 50 } };
        server.Push(CMD.CMD_FIGHT_END, end);
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Battle_Result_Win/_starList2") != null; }));
        Assert.Contains("_icon [icon_diamond]", Commands.Show());
        Assert.Contains("_count \"x50\"", Commands.Show());
        ContinueToTown();
    }

    [Fact]
    public void TheAutoButtonShowsAutoOnlyOnceTheServerGrantsIt()
    {
        TestServer server = Town.Server;
        // Both counts are taken first, so the checks below see only this test's auto requests.
        int begins = server.Count(CMD.AUTO_FIGHT_BEGIN);
        int ends = server.Count(CMD.AUTO_FIGHT_END);
        OpenFormation(server, new Formation());
        StartFight(server);
        // The replies are set before the click. Click has already run 0.3 seconds, so the count
        // and sprite can be read at once.
        server.Reply(CMD.AUTO_FIGHT_BEGIN, new AutoFightBeginResponse { messageResponse = Town.Ok() });
        server.Reply(CMD.AUTO_FIGHT_END, new AutoFightEndResponse { messageResponse = Town.Ok() });
        Click("UIBattlePanel/_autoFight");
        Assert.Equal(begins + 1, server.Count(CMD.AUTO_FIGHT_BEGIN));
        Assert.Equal("autocombat_on", AutoSprite());
        server.Push(CMD.CMD_FIGHT_END, new FightEndResponse { isVictory = false });
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Battle_Result_Lose") != null; }));
        ContinueToTown();

        // The next fight asks again at its start; refused, the button stays off.
        server.Reply(CMD.AUTO_FIGHT_BEGIN, new AutoFightBeginResponse { messageResponse = new MessageResponse { state = 1, msg = "refused" } });
        OpenFormation(server, new Formation());
        StartFight(server);
        // The second fight's start sends a begin request on its own. The first fight's click makes
        // it begins + 2.
        Assert.True(Town.RunUntil(delegate { return server.Count(CMD.AUTO_FIGHT_BEGIN) == begins + 2; }));
        // Extra time lets the refusal be handled before the sprite is read.
        Town.Run(0.3f);
        Assert.Equal("autocombat_off", AutoSprite());
        // With a grant set, the first click turns auto on and the second turns it off, which sends
        // exactly one end request.
        server.Reply(CMD.AUTO_FIGHT_BEGIN, new AutoFightBeginResponse { messageResponse = Town.Ok() });
        Click("UIBattlePanel/_autoFight");
        Click("UIBattlePanel/_autoFight");
        Assert.Equal(ends + 1, server.Count(CMD.AUTO_FIGHT_END));
        server.Push(CMD.CMD_FIGHT_END, new FightEndResponse { isVictory = false });
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Battle_Result_Lose") != null; }));
        ContinueToTown();
    }

    private static string AutoSprite()
    {
        return Commands.FindObject("UIBattlePanel/_autoFight").GetComponent<UISprite>().spriteName;
    }

    [Fact]
    public void TheBattleStepsFightBeginsWithTheStepsBattleTalk()
    {
        TestServer server = Town.Server;
        // Moves the main mission to step 2 through MainMissionTests.Mission. The fight then starts
        // stage 102 with its talk, and the last line sets the step back to 0 for other tests.
        MainMissionTests.Mission(server, 2);
        OpenFormation(server, new Formation());
        Assert.Equal("对话 21", StartFight(server));
        List<FightStartRequest> starts = server.Requests<FightStartRequest>(CMD.CMD_PVE_START);
        // The last fight-start request logged is this fight's.
        Assert.Equal(102, starts[starts.Count - 1].stageId);
        server.Push(CMD.CMD_FIGHT_END, new FightEndResponse { isVictory = false });
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Battle_Result_Lose") != null; }));
        ContinueToTown();
        MainMissionTests.Mission(server, 0);
    }

    [Fact]
    public void SkillsCombosAndBuffsFromThePlayerAndTheServerPauseTheFightAndChangeTheGenerals()
    {
        TestServer server = Town.Server;
        OpenFormation(server, new Formation());
        StartFight(server);
        UIBattleManage hud = Battle()._uiBattleManage;
        GeneralManage ours = Battle().FindGeneralManage(11);
        GeneralManage enemy = Battle().FindGeneralManage(21);
        // No give-up button shows here; the retreat test sets two _commonInstanceList entries
        // before its fight, and there it does.
        Assert.Null(Commands.FindObject("UIBattlePanel/_objGiveUp"));

        // A timed HP buff (poison) lowers our general's HP and the server fills his morale: his skill is ready.
        float hp = ours.CurHP;
        BuffStartResponse start = new BuffStartResponse();
        FightBuffInfo poison = Buff(21, 11, BuffType.hp, 2, -50);
        poison.currentTargetMorale = 100;
        start.fightBuffInfos.Add(poison);
        server.Push(CMD.CMD_BUFF_START, start);
        // Waits until the pushed morale of 100 is applied and our general has a target. His HP
        // must then be 50 below the value read before.
        Assert.True(Town.RunUntil(delegate { return ours._morale == 100 && ours.TargetGeneral != null; }));
        Assert.Equal(hp - 50, ours.CurHP);
        Assert.True(hud._originCell._activeSkillMark.activeSelf);

        // The player's skill: the click asks the server, whose buffs land on the enemy when it is shown.
        ReleaseBuffResponse release = new ReleaseBuffResponse { messageResponse = Town.Ok(), officerId = 11 };
        release.releaseBuffInfos.Add(new ReleaseBuffInfo { officerId = 21, buffId = 1 });
        release.targetOfficerIds.Add(21);
        // The reply is set before the click on our origin cell, which sends the release request.
        server.Reply(CMD.CMD_RELEASE_BUFF, release);
        int ends = server.Count(CMD.CMD_END_PAUSE);
        Click("_originCell");
        // The end-pause request for this skill carries the caster, 11.
        EndPause(server, ends, 11);
        Assert.Equal(11, server.Requests<ReleaseBuffRequest>(CMD.CMD_RELEASE_BUFF)[0].officerId);
        // The release spends all morale and hides the ready mark. The enemy's force is 110 while
        // the force buff holds.
        Assert.Equal(0, ours._morale);
        Assert.False(hud._originCell._activeSkillMark.activeSelf);
        Assert.Equal(110, enemy.CurForce);
        Assert.True(enemy.ContainBuff(BuffType.force));

        // The server's AI skill silences our general, its end lifts that and the enemy's force buff.
        AIActionResponse ai = new AIActionResponse { officerId = 21 };
        ai.releaseBuffInfos.Add(new ReleaseBuffInfo { officerId = 11, buffId = 3 });
        ai.targetOfficerIds.Add(11);
        ends = server.Count(CMD.CMD_END_PAUSE);
        server.Push(CMD.CMD_AI_SKILL, ai);
        EndPause(server, ends, 21);
        Assert.True(ours.GetSilent());
        Assert.True(hud._originCell._silenceMark.activeSelf);
        // The buff end lists both buffs: the silence on our 11 and the +10 force on enemy 21.
        // Afterwards the silence mark hides and his force is back to 100.
        BuffEndResponse over = new BuffEndResponse();
        over.fightBuffInfos.Add(Buff(21, 11, BuffType.silence, 3, 0));
        over.fightBuffInfos.Add(Buff(11, 21, BuffType.force, 1, 10));
        server.Push(CMD.CMD_BUFF_END, over);
        Assert.True(Town.RunUntil(delegate { return !ours.GetSilent(); }));
        Assert.False(hud._originCell._silenceMark.activeSelf);
        Assert.Equal(100, enemy.CurForce);
        Assert.False(enemy.ContainBuff(BuffType.force));

        // The combo morale fills, the player's combo goes out and lands; then the server's AI combo.
        server.Push(CMD.COMBO_SKILL_VALUE, new FightComboValueResponse { fightOneselfComboValue = 100 });
        Assert.True(Town.RunUntil(delegate { return hud._comboUI._moraleBar.fillAmount == 1f; }));
        // The request sent by the click must carry 401, while the reply and the end-pause request
        // use 1.
        ReleaseComboBuffResponse combo = new ReleaseComboBuffResponse { messageResponse = Town.Ok(), comboSkillId = 1 };
        combo.releaseBuffInfos.Add(new ReleaseBuffInfo { officerId = 21, buffId = 1 });
        server.Reply(CMD.RELEASE_COMBO_SKILL, combo);
        ends = server.Count(CMD.CMD_END_PAUSE);
        Click("_comboUI/_itemTemplate");
        EndPause(server, ends, 1);
        Assert.Equal(401, server.Requests<ReleaseComboBuffRequest>(CMD.RELEASE_COMBO_SKILL)[0].comboSkillId);
        Assert.Equal(0f, hud._comboUI._moraleBar.fillAmount);
        Assert.Equal(110, enemy.CurForce);
        // roleId is our own role, so this AI combo's buff lands on our unit 12, whose force goes
        // from 100 to 110.
        AIComboSkillResponse aiCombo = new AIComboSkillResponse { roleId = Game.getGame()._battleInfo._selfRoleId, comboSkillId = 1 };
        aiCombo.releaseBuffInfos.Add(new ReleaseBuffInfo { officerId = 12, buffId = 1 });
        ends = server.Count(CMD.CMD_END_PAUSE);
        server.Push(CMD.AI_COMBO_SKILL, aiCombo);
        EndPause(server, ends, 1);
        Assert.Equal(110, Battle().FindGeneralManage(12).CurForce);

        // A defeat ends the fight and returns to town for the next test.
        server.Push(CMD.CMD_FIGHT_END, new FightEndResponse { isVictory = false });
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Battle_Result_Lose") != null; }));
        ContinueToTown();
    }

    [Fact]
    public void AfterMoreThanOneStageThePlayerMayRetreatAndTheServerEndsTheFightWhoseLossShowsItsDataAnalysis()
    {
        TestServer server = Town.Server;
        PlayerInfo player = Game.getGame()._playerInfo;
        // The give-up button shows only once these two entries are set, and the test removes them
        // at the end.
        player._commonInstanceList[90001] = 3;
        player._commonInstanceList[90002] = 3;
        OpenFormation(server, new Formation());
        StartFight(server);

        // Refused: the notice shows and the fight goes on.
        server.Reply(CMD.FIGHT_GIVE_UP, new FightGiveUpResponse { messageResponse = new MessageResponse { state = 1, msg = "Not now" } });
        Click("UIBattlePanel/_objGiveUp");
        // The message box's confirm button sends the give-up request.
        Click("WSMessageBox/Button1");
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("\"Not now\""); }));
        // After a refusal the count-down keeps moving over 1.5 seconds.
        UILabel countDown = Commands.FindObject("UIBattlePanel/_labelCountDown").GetComponent<UILabel>();
        string time = countDown.text;
        Town.Run(1.5f);
        Assert.NotEqual(time, countDown.text);

        // Granted: the fight stops and waits for the server's end, a defeat.
        server.Reply(CMD.FIGHT_GIVE_UP, new FightGiveUpResponse { messageResponse = Town.Ok() });
        Click("UIBattlePanel/_objGiveUp");
        Click("WSMessageBox/Button1");
        // Waits for the second give-up request; the refused one was the first.
        Assert.True(Town.RunUntil(delegate { return server.Count(CMD.FIGHT_GIVE_UP) == 2; }));
        // Half a second lets the grant be handled. Over the next 2 seconds the count-down must not
        // move, and no result screen shows until the server pushes the end.
        Town.Run(0.5f);
        time = countDown.text;
        Town.Run(2f);
        Assert.Equal(time, countDown.text);
        Assert.Null(Commands.FindObject("UI_Battle_Result_Lose"));
        server.Push(CMD.CMD_FIGHT_END, new FightEndResponse { isVictory = false });
        // The lose screen's data button opens the analysis, which is closed before returning to
        // town.
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Battle_Result_Lose/_btnData") != null; }));
        Click("UI_Battle_Result_Lose/_btnData");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Battle_Data_Analysis") != null; }));
        Click("UI_Battle_Data_Analysis/_btnClose");
        ContinueToTown();
        player._commonInstanceList.Remove(90001);
        player._commonInstanceList.Remove(90002);
    }
}
