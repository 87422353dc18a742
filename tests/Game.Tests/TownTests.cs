/*
 * Waits until the shown screen names the player, then checks its panels and level and that the
 * server counted exactly one room entry.
 */
using Xunit;

[Collection("Game")]
public class TownTests
{
    [Fact]
    public void TheTownComesUpWithThePlayersNameAndLevel()
    {
        TestServer server = Town.Server;
        // If the name never appears, RunUntil returns false and the test fails before any screen
        // check.
        Assert.True(Town.RunUntil(delegate { return Commands.Show().Contains("_labelName \"Liubei\""); }));
        string screen = Commands.Show();
        Assert.Contains("RPGManageUIPanel", screen);
        Assert.Contains("_labelLevel \"12\"", screen);
        Assert.Contains("UIPlayerDataPanel", screen);
        Assert.Equal(1, server.Count(CMD.CMD_ROLE_INTO_ROOM));
    }
}
