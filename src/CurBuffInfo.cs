using System.Collections.Generic;

/// <summary>
/// A timed buff on a general: its table row, how many times it is stacked, when it was last
/// applied and the effects it shows until it ends.
/// </summary>
public class CurBuffInfo
{
    public WSBuffInfo _baseInfo;
    public int _count;
    public float _startTime;
    public List<EffectManage> _effectManageList = new List<EffectManage>();
}
