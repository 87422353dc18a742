using System.Collections.Generic;

/// <summary>
/// The recommendation ("pyramid") state: the players this player recommended and the rewards
/// they earn.
/// </summary>
public class PGPyramid
{
    public bool _bindState;                                                     // 设备已绑定推荐人
    public List<ixteTro.PyramidChildInfo> _nodes = new List<ixteTro.PyramidChildInfo>();  // 推荐的下线
    public List<ixteTro.RewardInfo> _rewards = new List<ixteTro.RewardInfo>();            // 推荐奖励及已领次数

    /// <summary>
    /// Each recommended player earns one claim of every reward, so a reward is waiting while its
    /// use count is below the number of recommended players.
    /// </summary>
    public bool CheckHasReward()
    {
        foreach (ixteTro.RewardInfo info in _rewards)
        {
            if (info.useCount < _nodes.Count)
            {
                return true;
            }
        }
        return false;
    }
}
