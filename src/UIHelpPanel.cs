/// <summary>
/// The help page; it names the current main mission, and is refreshed as other pages close.
/// </summary>
public class UIHelpPanel : UIRpgPage
{
    public void Init(RPGManage rpg)
    {
        UpdateView(rpg);
    }

    public void UpdateView(RPGManage rpg)
    {
        SetTown(rpg);
        RefreshUI();
    }

    public void RefreshUI()
    {
        CMainMission mission = Game.getGame()._playerInfo._mainMissionInfo;
        _labelInfo.text = mission != null && mission._baseData != null ? mission._baseData._name : string.Empty;
    }
}
