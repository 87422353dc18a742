using System.Collections.Generic;

/// <summary>
/// The activities page: the progress of each activity mission.
/// </summary>
public class UIActivityPanel : UIRpgPage
{
    public void Init(RPGManage rpg)
    {
        SetTown(rpg);
        string text = string.Empty;
        foreach (KeyValuePair<WSConditionType, int> pair in Game.getGame()._playerInfo._activityInfo._missionProgress)
        {
            text += pair.Key + ": " + pair.Value + "\n";
        }
        _labelInfo.text = text;
    }
}
