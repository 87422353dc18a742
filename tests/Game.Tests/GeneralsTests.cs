using Xunit;

[Collection("Game")]
public class GeneralsTests
{
    [Fact]
    public void TheArmyPageListsTheTeamOfTheServersCardList()
    {
        // Asked for once, at login; the town's reply gives generals 11 to 13 in team places 1 to 3.
        Assert.Equal(1, Town.Server.Count(CMD.CMD_ALL_CARDS));
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("RPGManageUIPanel/_btnArmy") != null; }));
        Commands.Run("click RPGManageUIPanel/_btnArmy");
        Town.Run(0.2f);
        Assert.Contains("_labelInfo \"武将:3\\nGeneral 1\\nGeneral 2\\nGeneral 3\"", Commands.Show());
        Commands.Run("click UI_Army_Panel/_btnClose");
        Assert.True(Town.RunUntil(delegate { return Commands.FindObject("RPGManageUIPanel/_btnArmy") != null; }));
    }
}
