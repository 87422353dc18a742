using System.Diagnostics;
using System.Threading;
using UnityEngine;
using ixteTro;

/// <summary>
/// The town as the host starts it, against a TestServer that answers the player's info, pub info,
/// room entry, card list (generals 11 to 13, table ids 1 to 3, in team places 1 to 3) and the arena's
/// champion; started once and shared by the tests of the "Game" collection.
/// </summary>
public static class Town
{
    private static TestServer _server;

    public static TestServer Server
    {
        get
        {
            if (_server == null)
            {
                Start();
            }
            return _server;
        }
    }

    private static void Start()
    {
        _server = new TestServer();
        PlayInfoResponse info = new PlayInfoResponse();
        info.messageResponse = Ok();
        info.nickName = "Liubei";
        info.level = 12;
        info.icon = 1;
        _server.Reply(CMD.CMD_GET_PLAYER_INFO, info);
        ShowPubResponse pub = new ShowPubResponse();
        pub.messageResponse = Ok();
        pub.pubInfos.Add(new PubInfo { id = 1 });
        pub.pubInfos.Add(new PubInfo { id = 3 });
        _server.Reply(CMD.GET_PUB_INFO, pub);
        RoleIntoInfoResponse into = new RoleIntoInfoResponse();
        into.role = new RoleCardInfo { roleId = 1, roleName = "Liubei", roleLevel = 12 };
        into.position = new Tag();
        _server.Reply(CMD.CMD_ROLE_INTO_ROOM, into);
        ShowCardsResponse cards = new ShowCardsResponse();
        cards.messageResponse = Ok();
        for (int i = 1; i <= 3; i++)
        {
            cards.officerInfos.Add(new OfficerInfo { officerId = 10 + i, dataId = i, level = 10, position = i });
        }
        _server.Reply(CMD.CMD_ALL_CARDS, cards);
        ArenaFirstPlayerResponse first = new ArenaFirstPlayerResponse();
        first.messageResponse = Ok();
        first.role = new RoleCardInfo { roleId = 9, roleName = "Caocao", roleLevel = 20, roleIcon = 2 };
        _server.Reply(CMD.ARENA_FIRST_PLAYER, first);
        Program.Start("127.0.0.1", _server.Port);
        Run(2);
    }

    public static MessageResponse Ok()
    {
        MessageResponse ok = new MessageResponse();
        ok.state = 0;
        return ok;
    }

    /// <summary>
    /// Runs frames for that many seconds of game time, giving the socket time between them.
    /// </summary>
    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Program.Step)
        {
            Program.RunFrame();
            Thread.Sleep(2);
        }
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most 5 seconds.
    /// </summary>
    public static bool RunUntil(System.Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 5000)
        {
            Program.RunFrame();
            Thread.Sleep(2);
        }
        return done();
    }
}
