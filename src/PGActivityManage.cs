using System.Collections.Generic;

/// <summary>
/// The player's activities: the gift offers, the seven-day activity, the society buff, the first
/// charge, and the progress of the activity missions (UpdateMission).
/// </summary>
public class PGActivityManage
{
    public PGActivityGiftInfo _giftInfo = null;
    public PGActivityGiftInfo _vipGiftInfo = null;
    public PGActivitySevenInfo _sevenInfo = null;
    public PGActivitySocietyBuffInfo _societyBuffInfo = new PGActivitySocietyBuffInfo();
    public bool _firstChargeFinish = false;
    /// <summary>
    /// Activity awards reached and not yet taken.
    /// </summary>
    public int _awardCount = 0;
    public Dictionary<WSConditionType, int> _missionProgress = new Dictionary<WSConditionType, int>();

    public bool HasAwardActivity()
    {
        return _awardCount > 0;
    }

    public bool isFirstChargeFinish()
    {
        return _firstChargeFinish;
    }

    /// <summary>
    /// Arena_Rank keeps the best (lowest) rank given, a positive value such as a stage id keeps
    /// the highest, and 0 counts one more time done.
    /// </summary>
    public void UpdateMission(WSConditionType type, int value)
    {
        int old = 0;
        bool has = _missionProgress.TryGetValue(type, out old);
        if (type == WSConditionType.Arena_Rank)
        {
            _missionProgress[type] = (!has || value < old) ? value : old;
        }
        else if (value > 0)
        {
            _missionProgress[type] = value > old ? value : old;
        }
        else
        {
            _missionProgress[type] = old + 1;
        }
    }
}
