using System.Collections.Generic;

/// <summary>
/// The missions page on a tab: daily missions, or the branch and achievement missions; it shows
/// how many of them wait for their award.
/// </summary>
public class UIMissionPanel : UIRpgPage
{
    public enum MissionType
    {
        Daily = 0,
    }

    private MissionType _type = MissionType.Daily;

    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, MissionType type)
    {
        _type = type;
        InitBase(tag, closeDel);
        UpdateView(rpg);
    }

    public void UpdateView(RPGManage rpg)
    {
        SetTown(rpg);
        PlayerInfo player = Game.getGame()._playerInfo;
        int finished = 0;
        if (_type == MissionType.Daily)
        {
            finished = CountFinished(player._dailyMissionList);
        }
        else
        {
            finished = CountFinished(player._otherMissionList) + CountFinished(player._achievementMissionList);
        }
        _labelInfo.text = Language.Get("可领取:{0}", finished);
    }

    private int CountFinished(IEnumerable<CMissionBase> list)
    {
        int count = 0;
        foreach (CMissionBase mission in list)
        {
            if (mission._isFinish)
            {
                count++;
            }
        }
        return count;
    }
}
