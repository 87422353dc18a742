/*
 * Exercises the two player-versus-player paths through the UI against the test server. One is the
 * sky ladder's realtime match, reached by tapping its NPC in town; the other is the arena's normal
 * challenge, reached from the battle menu. OpenLadder queues the search and cancel replies, walks
 * the player to the NPC and starts a search, so both ladder tests begin in the searching state.
 * Click waits until an object exists, clicks it, then runs 0.3 s so panels can open between steps.
 * Each test closes its panels until the town panel shows again.
 */
using ixteTro;
using Xunit;

[Collection("Game")]
public class PvpTests
{
    private static void Click(string path)
    {
        // The path is passed as the failure message, so a timeout names the object that never
        // appeared.
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject(path) != null; }), path);
        Commands.Run("click " + path);
        Town.Run(0.3f);
    }

    private static bool Shows(string text)
    {
        return Town.RunUntil(delegate { return Commands.Show().Contains(text); });
    }

    /// <summary>
    /// Taps the sky ladder NPC and goes there: standing at it opens the ladder page.
    /// </summary>
    private static void OpenLadder(TestServer server)
    {
        server.Reply(CMD.SKY_LADDER_SEARCH, new MatchingResponse { messageResponse = Town.Ok() });
        server.Reply(CMD.SKY_LADDER_SEARCH_CANCEL, new MatchingEndResponse { messageResponse = Town.Ok() });
        // Waits for both the NPC and the town panel, because the tap below needs the NPC in the
        // scene and the UI in its town state.
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("Sky Ladder") != null && Commands.Show().Contains("    RPGManageUIPanel\n"); }));
        // One more second passes before the NPC's position is projected, so the screen point is
        // read from the settled scene.
        Town.Run(1f);
        // Aims one unit above the NPC's origin. The coordinates are cut to int because the touch
        // command takes whole pixels.
        UnityEngine.Vector3 at = UnityEngine.Camera.main.WorldToScreenPoint(Commands.FindObject("Sky Ladder").transform.position + UnityEngine.Vector3.up);
        string point = ((int)at.x) + " " + ((int)at.y);
        Commands.Run("touch down " + point);
        Town.Run(0.1f);
        Commands.Run("touch up " + point);
        // The message box shown on arrival is confirmed before the ladder panel's search button is
        // clicked.
        Click("WSMessageBox/Button1");
        Click("UI_Realtime_Pk_Panel/_btnSearch");
        Assert.True(Shows("_labelInfo \"匹配中\""));
    }

    [Fact]
    public void ALadderMatchFoundLoadsTheFightBeatsUntilBothSidesHaveLoadedAndEndsOnTheLadderResult()
    {
        TestServer server = Town.Server;
        OpenLadder(server);
        server.Push(CMD.SKY_LADDER_SEARCH_SUCCESS, new MatchingSuccessResponse { roleName = "Caocao", roleIcon = "2", roleScore = 1200 });
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("General 1") != null && Commands.FindObject("UIBattlePanel") != null; }));
        Assert.Equal(BattleType.PVP_REAL_TIME, Game.getGame()._battleInfo._type);
        // The loading phase lasts 2.5 s, long enough for the client to send at least two
        // heartbeats.
        Town.Run(2.5f);
        Assert.True(server.Count(CMD.SKY_LADDER_HEART_BEAT) >= 2);
        server.Push(CMD.PVP_FIGHT_ALL_LOAD_FINISH, new PVPLoadFinishResponse { messageResponse = Town.Ok() });
        Town.Run(0.5f);
        // After the all-loaded push, the heartbeat count taken half a second later must not grow
        // over the next 3 s, so heartbeats run only until both sides have loaded.
        int beats = server.Count(CMD.SKY_LADDER_HEART_BEAT);
        Town.Run(3f);
        Assert.Equal(beats, server.Count(CMD.SKY_LADDER_HEART_BEAT));

        // The ladder result is pushed before the fight end. The result screen reads scores from it
        // and items from the fight end's drop.
        server.Push(CMD.SKY_LADDER_BATTLE_RESULT, new SkyLadderBattleResultResponse { preScore = 1000, curScore = 1030, straightWinScore = 10, experienceValue = 50 });
        server.Push(CMD.CMD_FIGHT_END, new FightEndResponse { isVictory = true, dropResults = new DropResult { diamond = 20 } });
        // No enemy general stands in the field, so the fight's 10 s safety net brings the result.
        Town.Run(10f);
        Assert.True(Shows("_labelAfterScore \"1030\""));
        Assert.Contains("_labelChange \"[ADFF2F]+ 20[-]\"", Commands.Show());
        // x20 is the diamond drop from the fight-end push.
        Assert.Contains("_count \"x20\"", Commands.Show());
        Click("UI_Battle_Result_Skyladder/_btnContinue");
        Click("UI_Realtime_Pk_Panel/_btnClose");
        Assert.True(Shows("    RPGManageUIPanel\n"));
    }

    [Fact]
    public void ACancelledLadderSearchStartsNoFight()
    {
        TestServer server = Town.Server;
        OpenLadder(server);
        // The count taken before cancelling, with no battle panel afterwards, shows that a
        // cancelled search sends no heartbeats and starts no fight.
        int beats = server.Count(CMD.SKY_LADDER_HEART_BEAT);
        Click("UI_Realtime_Pk_Panel/_btnCancel");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Realtime_Pk_Panel/_btnSearch") != null; }));
        // The cancel reply was queued in OpenLadder, and exactly one cancel request must have been
        // sent.
        Assert.Equal(1, server.Count(CMD.SKY_LADDER_SEARCH_CANCEL));
        Town.Run(1f);
        Assert.Null(Commands.FindObject("UIBattlePanel"));
        Assert.Equal(beats, server.Count(CMD.SKY_LADDER_HEART_BEAT));
        Click("UI_Realtime_Pk_Panel/_btnClose");
        Assert.True(Shows("    RPGManageUIPanel\n"));
    }

    [Fact]
    public void AnArenaChallengeFromTheBattleMenuFightsTheOpponentAndShowsTheRankTheServerGives()
    {
        TestServer server = Town.Server;
        // Rank 120 and 4 of 5 attacks come back in the arena panel's info label.
        ShowArenaResponse arena = new ShowArenaResponse { messageResponse = Town.Ok(), rankOrder = 120, attackCount = 4, maxAttackCount = 5 };
        ArenaPlayerInfo caocao = new ArenaPlayerInfo { playerRankOrder = 100, playerName = "Caocao", playerLevel = 20, playerPower = 3000 };
        caocao.arenaPlayerOfficerInfos.Add(new ArenaPlayerOfficerInfo { dataId = 3, level = 20 });
        arena.arenaPlayerInfos.Add(caocao);
        // Sunquan has no power set, so his row shows 0 and no officers.
        arena.arenaPlayerInfos.Add(new ArenaPlayerInfo { playerRankOrder = 110, playerName = "Sunquan", playerLevel = 18 });
        server.Reply(CMD.ARENA_INIT, arena);
        // Formation get and save replies are queued so the formation panel that opens between
        // picking an opponent and fighting gets answers.
        server.Reply(CMD.CMD_GET_FORMATION, new ShowFormationResponse { messageResponse = Town.Ok(), formation = new Formation() });
        server.Reply(CMD.CMD_SAVE_FORMATION, new SetUpFormationResponse { messageResponse = Town.Ok() });
        server.Reply(CMD.ARENA_BATTLE, new FightArenaStartResponse { messageResponse = Town.Ok() });
        Click("RPGManageUIPanel/_btnFunBattle");
        Click("UIInstanceOverview/_btnArena");
        Assert.True(Shows("_labelInfo \"排名:120 剩余次数:4/5\""));
        Assert.Contains("_playerList0 \"100 Caocao Lv20 3000\"", Commands.Show());
        Assert.Contains("_playerList1 \"110 Sunquan Lv18 0\"", Commands.Show());
        // Only two opponents were sent, so no third row may exist.
        Assert.Null(Commands.FindObject("UI_Normal_Pk_Panel/_playerList2"));

        Click("UI_Normal_Pk_Panel/_playerList0");
        Click("UIFormationOperatePanel/_btnStart");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("General 3") != null && Commands.FindObject("UIBattlePanel") != null; }));
        // The battle request carries the picked opponent's rank, 100 for the first row, not the
        // row index.
        Assert.Equal(100, server.Requests<FightArenaStartRequest>(CMD.ARENA_BATTLE)[0].rank);
        Assert.Equal(BattleType.PVP_NORMAL, Game.getGame()._battleInfo._type);
        // General 3 matches the opponent's officer with dataId 3, and General 1 must be on the
        // field as well.
        Assert.NotNull(Commands.FindObject("General 1"));

        server.Push(CMD.ARENA_BATTLE_RESULT, new ArenaFightResponse { oldRank = 120, currentRank = 100, reward = 30 });
        server.Push(CMD.CMD_FIGHT_END, new FightEndResponse { isVictory = true });
        Assert.True(Shows("_labelCur \"100\""));
        Assert.Contains("_labelHistory \"120\"", Commands.Show());
        // Going from rank 120 to 100 shows as a change of 20.
        Assert.Contains("_labelChange \"20 )\"", Commands.Show());
        Assert.Contains("_labelReward \"x 30\"", Commands.Show());
        Click("UI_Battle_Result_Win/_btnContinue");

        // After a fight that leaves the player unranked, the new rank reads as unranked too.
        Click("UI_Normal_Pk_Panel/_playerList0");
        Click("UIFormationOperatePanel/_btnStart");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("General 3") != null && Commands.FindObject("UIBattlePanel") != null; }));
        server.Push(CMD.ARENA_BATTLE_RESULT, new ArenaFightResponse { oldRank = 0, currentRank = 0, reward = 10 });
        server.Push(CMD.CMD_FIGHT_END, new FightEndResponse { isVictory = true });
        // Rank 0 shows as 10000+ on the result screen.
        Assert.True(Shows("_labelCur \"10000+\""));
        Click("UI_Battle_Result_Win/_btnContinue");
        Click("UI_Normal_Pk_Panel/_btnClose");
        Click("UIInstanceOverview/_btnClose");
        Assert.True(Shows("    RPGManageUIPanel\n"));
    }
}
