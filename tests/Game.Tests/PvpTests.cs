using ixteTro;
using Xunit;

[Collection("Game")]
public class PvpTests
{
    private static void Click(string path)
    {
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject(path) != null; }), path);
        Commands.Run("click " + path);
        Town.Run(0.3f);
    }

    private static bool Shows(string text)
    {
        return Town.RunUntil(delegate { return Commands.Show().Contains(text); });
    }

    [Fact]
    public void AnArenaChallengeFromTheBattleMenuFightsTheOpponentAndShowsTheRankTheServerGives()
    {
        TestServer server = Town.Server;
        ShowArenaResponse arena = new ShowArenaResponse { messageResponse = Town.Ok(), rankOrder = 120, attackCount = 4, maxAttackCount = 5 };
        ArenaPlayerInfo caocao = new ArenaPlayerInfo { playerRankOrder = 100, playerName = "Caocao", playerLevel = 20, playerPower = 3000 };
        caocao.arenaPlayerOfficerInfos.Add(new ArenaPlayerOfficerInfo { dataId = 3, level = 20 });
        arena.arenaPlayerInfos.Add(caocao);
        arena.arenaPlayerInfos.Add(new ArenaPlayerInfo { playerRankOrder = 110, playerName = "Sunquan", playerLevel = 18 });
        server.Reply(CMD.ARENA_INIT, arena);
        server.Reply(CMD.CMD_GET_FORMATION, new ShowFormationResponse { messageResponse = Town.Ok(), formation = new Formation() });
        server.Reply(CMD.CMD_SAVE_FORMATION, new SetUpFormationResponse { messageResponse = Town.Ok() });
        server.Reply(CMD.ARENA_BATTLE, new FightArenaStartResponse { messageResponse = Town.Ok() });
        Click("RPGManageUIPanel/_btnFunBattle");
        Click("UIInstanceOverview/_btnArena");
        Assert.True(Shows("_labelInfo \"排名:120 剩余次数:4/5\""));
        Assert.Contains("_playerList0 \"100 Caocao Lv20 3000\"", Commands.Show());
        Assert.Contains("_playerList1 \"110 Sunquan Lv18 0\"", Commands.Show());
        Assert.Null(Commands.FindObject("UI_Normal_Pk_Panel/_playerList2"));

        Click("UI_Normal_Pk_Panel/_playerList0");
        Click("UIFormationOperatePanel/_btnStart");
        Assert.True(Town.RunUntil(delegate { return UnityEngine.GameObject.Find("General 3") != null && Commands.FindObject("UIBattlePanel") != null; }));
        Assert.Equal(100, server.Requests<FightArenaStartRequest>(CMD.ARENA_BATTLE)[0].rank);
        Assert.Equal(BattleType.PVP_NORMAL, Game.getGame()._battleInfo._type);
        Assert.NotNull(UnityEngine.GameObject.Find("General 1"));

        server.Push(CMD.ARENA_BATTLE_RESULT, new ArenaFightResponse { oldRank = 120, currentRank = 100, reward = 30 });
        server.Push(CMD.CMD_FIGHT_END, new FightEndResponse { isVictory = true });
        Assert.True(Shows("_labelCur \"100\""));
        Assert.Contains("_labelHistory \"120\"", Commands.Show());
        Assert.Contains("_labelChange \"20 )\"", Commands.Show());
        Assert.Contains("_labelReward \"x 30\"", Commands.Show());
        Click("UI_Battle_Result_Win/_btnContinue");
        Click("UI_Normal_Pk_Panel/_btnClose");
        Click("UIInstanceOverview/_btnClose");
        Assert.True(Shows("    RPGManageUIPanel\n"));
    }
}
