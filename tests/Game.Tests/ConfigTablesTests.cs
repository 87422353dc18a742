using System;
using System.IO;
using Xunit;

[Collection("Game")]
public class ConfigTablesTests
{
    [Fact]
    public void LoadedTablesAnswerTheLookupsTheGameMakes()
    {
        // The start loads every table (Program.Start, then Game.LoadConfig).
        TestServer server = Town.Server;
        Game game = Game.getGame();

        // Equip 4 (item 3004): the equip's quality 4 gives the background, not the item's order 2.
        DropItem equip = game.GetItemDisplayInfo(3004);
        Assert.Equal("equip_4", equip.icon);
        Assert.Equal("icon_bg_4", equip.background);
        Assert.Equal(QualityType.QUALITY_TYPE_PURPLE, equip._quality);
        // An unknown id shows as the first item of the table (1001, the coin).
        Assert.Equal(1001, game.GetItemDisplayInfo(99999).id);

        // TECH opens at level 10.
        int level = game._playerInfo._level;
        try
        {
            game._playerInfo._level = 9;
            Assert.False(game.CheckOpen(WSOpenType.TECH, false));
            game._playerInfo._level = 10;
            Assert.True(game.CheckOpen(WSOpenType.TECH, false));
        }
        finally
        {
            game._playerInfo._level = level;
        }

        // Stage 101 has a prelude, shown once and recorded on disk; stage 102 has none.
        string folder = Global.FOLDER_USER;
        Global.FOLDER_USER = Path.Combine(Path.GetTempPath(), "GameTests" + Guid.NewGuid().ToString("N"));
        try
        {
            Assert.Equal(101, game.CheckPrelude(101)._id);
            Assert.True(File.Exists(Global.FILE_USER_PRELUDE));
            Assert.Null(game.CheckPrelude(101));
            Assert.Null(game.CheckPrelude(102));
        }
        finally
        {
            if (Directory.Exists(Global.FOLDER_USER))
            {
                Directory.Delete(Global.FOLDER_USER, true);
            }
            Global.FOLDER_USER = folder;
        }
    }
}
