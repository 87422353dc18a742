using Xunit;

[Collection("Game")]
public class NetworkTests
{
    [Fact]
    public void MoneyRequestGoesOutAndItsReplyUpdatesThePlayer()
    {
        TestServer server = Town.Server;
        Game game = Game.getGame();
        ixteTro.PlayerMoneyResponse resp = new ixteTro.PlayerMoneyResponse();
        resp.messageResponse = Town.Ok();
        resp.diamond = 4321;
        server.Reply(CMD.CMD_PLAYER_MONEY_CHECK, resp);

        // Game.Send frames it through SocketClass; the reply comes back through UpdateEventQueue.
        game.SendRequestPlayerMoney(false);

        Assert.True(Town.RunUntil(delegate { return game._playerInfo._diamond == 4321; }));
        ixteTro.PlayerMoneyRequest req = server.Requests<ixteTro.PlayerMoneyRequest>(CMD.CMD_PLAYER_MONEY_CHECK)[1];
        Assert.Equal(game._roleID, req.roleId);
    }
}
