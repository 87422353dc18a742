using ixteTro;
using Xunit;

[Collection("Game")]
public class BattleTests
{
    private static void Click(string path)
    {
        Assert.NotNull(Commands.FindObject(path));
        Commands.Run("click " + path);
        Town.Run(0.3f);
    }

    private static void Touch(string phase, UnityEngine.Vector3 screen)
    {
        Commands.Run("touch " + phase + " " + screen.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + screen.y.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Town.Run(0.2f);
    }

    private static FightUnit Unit(long id, int dataId, int x, int y)
    {
        return new FightUnit { officerId = id, dataId = dataId, force = 100, intellect = 80, hp = 1000, hpPercent = 1, speed = 5, position = new Tag { x = x, y = y }, level = 10 };
    }

    /// <summary>
    /// From the town's mission label to the stage map, its fight button, and the formation past its guide.
    /// </summary>
    private static void OpenFormation(TestServer server, Formation saved)
    {
        server.Reply(CMD.CMD_GET_FORMATION, new ShowFormationResponse { messageResponse = Town.Ok(), formation = saved });
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("RPGManageUIPanel/_labelMission") != null; }));
        Click("RPGManageUIPanel/_labelMission");
        Click("UI_Task_Map/_btnFight");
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
    /// Starts the fight from the formation: ours (11, 12) against one enemy (21), who come to blows.
    /// </summary>
    private static void StartFight(TestServer server)
    {
        FightStartResponse start = new FightStartResponse { messageResponse = Town.Ok(), timeLimit = 90 };
        start.fightUnits.Add(Unit(11, 1, 2, 1));
        start.fightUnits.Add(Unit(12, 2, 4, 1));
        start.targetFightUnits.Add(Unit(21, 3, 3, 1));
        server.Reply(CMD.CMD_PVE_START, start);
        server.Reply(CMD.CMD_SAVE_FORMATION, new SetUpFormationResponse { messageResponse = Town.Ok() });
        server.Reply(CMD.CMD_FIGHT_INFO_CHANGE, new FightInfoChangeResponse { messageResponse = Town.Ok() });
        Click("UIFormationOperatePanel/_btnStart");
        Assert.True(Town.RunUntil(delegate
        {
            return server.Requests<FightInfoChangeRequest>(CMD.CMD_FIGHT_INFO_CHANGE).Exists(delegate(FightInfoChangeRequest r)
            {
                return r.fightInfos.Exists(delegate(FightInfo f) { return f.unitStatus == UnitStatus.attack; });
            });
        }));
    }

    private static void Kill(TestServer server)
    {
        BuffStartResponse hit = new BuffStartResponse { isOver = true };
        hit.fightBuffInfos.Add(new FightBuffInfo { officerId = 12, targetOfficerId = 21, buffValue = -1000, buffType = BuffType.physic });
        hit.killInfos.Add(new killInfo { officerId = 12, targetOfficerId = 21 });
        server.Push(CMD.CMD_BUFF_START, hit);
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("KillPopBox") != null; }));
    }

    private static void ContinueToTown()
    {
        Click("_btnContinue");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Task_Map/_btnClose") != null; }));
        Click("UI_Task_Map/_btnClose");
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("RPGManageUIPanel"); }));
    }

    [Fact]
    public void TheFormationPlacesThePlayersLineUpLetsAGeneralBeDraggedAndSavesItWhenClosed()
    {
        TestServer server = Town.Server;
        PlayerInfo player = Game.getGame()._playerInfo;
        GeneralInfo general = new GeneralInfo { _gID = 11, _baseGeneralID = 1, _level = 10 };
        general._baseGeneralInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(1);
        player._generalList.Add(general);
        Formation saved = new Formation();
        saved.teamUnits.Add(new TeamUnit { officerId = 11, position = new Tag { x = 2, y = 1 }, teamType = TeamType.frontAttack });
        OpenFormation(server, saved);
        Assert.Equal("RPG", UnityEngine.Application.loadedLevelName);
        UnityEngine.GameObject model = UnityEngine.GameObject.Find("General 1");
        UnityEngine.Camera camera = ((UIBattleFormation)UnityEngine.Object.FindObjectOfType(typeof(UIBattleFormation)))._camera;
        Touch("down", camera.WorldToScreenPoint(model.transform.position + UnityEngine.Vector3.up * 2f));
        Touch("move", camera.WorldToScreenPoint(Commands.FindObject("_ownParent/5_2").transform.position));
        Touch("up", camera.WorldToScreenPoint(Commands.FindObject("_ownParent/5_2").transform.position));
        Assert.Equal(Commands.FindObject("_ownParent/5_2").transform.position, model.transform.position);

        int saves = server.Count(CMD.CMD_SAVE_FORMATION);
        Click("UIFormationOperatePanel/_btnClose");
        Assert.True(Town.RunUntil(delegate { return server.Count(CMD.CMD_SAVE_FORMATION) > saves; }));
        TeamUnit unit = server.Requests<SetUpFormationRequest>(CMD.CMD_SAVE_FORMATION)[saves].formation.teamUnits[0];
        Assert.Equal(11, unit.officerId);
        Assert.Equal(5, unit.position.x);
        Assert.Equal(2, unit.position.y);
        Assert.Equal(TeamType.frontAttack, unit.teamType);
        Assert.Null(Commands.FindObject("UIFormationOperatePanel"));
        Click("UI_Task_Map/_btnClose");
        player._generalList.Remove(general);
    }

    [Fact]
    public void AFightStartedFromTheFormationRunsUntilTheServerEndsItAndTheWinShowsStarsAndDrops()
    {
        TestServer server = Town.Server;
        OpenFormation(server, new Formation());
        StartFight(server);
        Kill(server);
        Assert.Equal("Battle", UnityEngine.Application.loadedLevelName);
        Assert.True(server.Requests<FightStartRequest>(CMD.CMD_PVE_START)[0].stageId > 0);
        Assert.Contains("击杀了 [ff0000]General 3", Commands.Show());
        Assert.Contains("_originCell(Clone)", Commands.Show());

        FightEndResponse end = new FightEndResponse { isVictory = true, star = 3, dropResults = new DropResult { diamond = 50 } };
        server.Push(CMD.CMD_FIGHT_END, end);
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Battle_Result_Win/_starList2") != null; }));
        Assert.Contains("_icon [icon_diamond]", Commands.Show());
        Assert.Contains("_count \"x50\"", Commands.Show());
        ContinueToTown();
        Assert.Equal("RPG", UnityEngine.Application.loadedLevelName);
    }

    [Fact]
    public void ALostFightShowsItsDataAnalysisAndGoesBackToTheTown()
    {
        TestServer server = Town.Server;
        OpenFormation(server, new Formation());
        StartFight(server);
        server.Push(CMD.CMD_FIGHT_END, new FightEndResponse { isVictory = false });
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Battle_Result_Lose/_btnData") != null; }));
        Click("UI_Battle_Result_Lose/_btnData");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("UI_Battle_Data_Analysis") != null; }));
        Click("UI_Battle_Data_Analysis/_btnClose");
        ContinueToTown();
    }
}
