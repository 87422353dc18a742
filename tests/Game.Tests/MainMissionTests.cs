/*
 * Drives the town's main mission line against a scripted test server. The Mission helper pushes
 * one mission record, then waits until the player's mission state matches the prototype with that
 * id. Each test then clicks the mission button and checks where the player walks and what the
 * screen shows. Both tests save the player's start position, navigate back to it at the end and
 * push id 0, so the game shared by the "Game" collection is left with no active step for the next
 * test.
 */
using UnityEngine;
using Xunit;
using ixteTro;

[Collection("Game")]
public class MainMissionTests
{
    /// <summary>
    /// The server's word on the player's main mission step; id 0 (no step) leaves the line over.
    /// </summary>
    internal static void Mission(TestServer server, int id, bool finished = false)
    {
        MissionResponse resp = new MissionResponse();
        resp.missionInfos.Add(new ProtoMissionInfo { type = MissionType.mainMission, id = id, isFinish = finished });
        server.Push(CMD.RECEIVE_MISSION, resp);
        CMainMission mission = Game.getGame()._playerInfo._mainMissionInfo;
        // The push is handled a few frames later, so this polls. It checks both the finish flag
        // and the base data, and comparing against GetPrototype(id) ties the wait to this exact
        // step, so a step still left from before cannot satisfy it.
        Assert.True(Town.RunUntil(delegate { return mission._isFinish == finished && mission._baseData == Game.getGame()._wsMainMissionContainer.GetPrototype(id); }));
    }

    private static bool Shows(string text)
    {
        return Town.RunUntil(delegate { return Commands.Show().Contains(text); });
    }

    [Fact]
    public void ATalkStepWalksToItsNpcTalksAndItsAwardBringsUpTheNextStep()
    {
        RPGManage rpg = TownJobsTests.Rpg();
        TestServer server = Town.Server;
        Vector3 back = rpg._player.transform.position;
        Mission(server, 1);
        Assert.True(Shows("_labelMission \"Talk to Npc 1\""));
        // The talk-finish reply is queued before the click so the server can answer as soon as the
        // talk ends. Its 20 diamond drop is what the award later lists as x20.
        server.Reply(CMD.MAIN_MISSION_TALK_FINISH, new MainMissionTalkFinishResponse { messageResponse = Town.Ok(), dropResult = new DropResult { diamond = 20 } });
        Commands.Run("click _btnMainMission");
        Assert.True(Shows("UITalkPanel\n      _label \"对话 11\""));
        // Being within 2 units of Npc 1 shows that the mission button walked the player to that
        // step's NPC before the talk opened.
        Assert.True(Vector3.Distance(rpg._player.transform.position, Commands.FindObject("Npc 1").transform.position) < 2f);
        Commands.Run("click UITalkPanel");
        Assert.True(Shows("_title \"完成:Talk to Npc 1\"\n      _items \"钻石 x20\\n\""));
        // Exactly one talk-finish request shows that closing the talk reported it once.
        Assert.Equal(1, server.Count(CMD.MAIN_MISSION_TALK_FINISH));

        // The server marks the step finished; closing the award moves on to the battle step, whose stage opens.
        Mission(server, 1, true);
        Commands.Run("click UI_Award");
        // The label is read straight from the UI script right after the click, so the next step's
        // text must already be set by the time the award closes.
        Assert.Equal("Win stage 102", rpg._rpgManageUIScript._labelMission.text);
        Assert.True(Shows("_labelInfo \"关卡:102\""));
        Commands.Run("click UI_Task_Map/_btnClose");
        // The player starts walking back before the mission is cleared, and the idle wait below
        // lets that walk finish.
        rpg._player.Navigation(back);
        Mission(server, 0);
        Assert.True(Town.RunUntil(delegate { return rpg._player.Status == RPGPlayerStatus.RPGPLAYER_STATUS_IDLE; }));
        Assert.Equal("Over", rpg._rpgManageUIScript._labelMission.text);
    }

    [Fact]
    public void AStepInAnotherCityWalksThePlayerToTheGateThatLeadsThere()
    {
        RPGManage rpg = TownJobsTests.Rpg();
        TestServer server = Town.Server;
        Vector3 back = rpg._player.transform.position;
        Mission(server, 3);
        // A ground tap on the way walks there instead.
        Commands.Run("click _btnMainMission");
        Town.Run(0.2f);
        // The position right after the mission walk starts is the reference point: the player must
        // end more than 1 unit from it, which shows the ground tap took over.
        Vector3 tapped = rpg._player.transform.position;
        Commands.Run("touch down 300 100");
        Commands.Run("touch up 300 100");
        Assert.True(Town.RunUntil(delegate { return rpg._player.Status == RPGPlayerStatus.RPGPLAYER_STATUS_IDLE; }));
        Assert.True(Vector3.Distance(rpg._player.transform.position, tapped) > 1f);
        Commands.Run("click _btnMainMission");
        Vector3 gate = Commands.FindObject("city_gate1").transform.position;
        Assert.True(Town.RunUntil(delegate { return Vector3.Distance(rpg._player.transform.position, gate) < 0.1f; }));
        // The gate the player reaches is checked against its fixed spot at (40, 0, -20), so the
        // walk ended at that gate and not at the step's own NPC.
        Assert.Equal(new Vector3(40f, 0f, -20f), gate);
        rpg._player.Navigation(back);
        Mission(server, 0);
        Assert.True(Town.RunUntil(delegate { return rpg._player.Status == RPGPlayerStatus.RPGPLAYER_STATUS_IDLE; }));
    }
}
