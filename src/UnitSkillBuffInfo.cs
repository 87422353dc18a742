using System.Collections.Generic;
using ixteTro;

/// <summary>
/// Buffs of one released skill that wait for its animation to apply them. A buff end that
/// arrives first removes its entry here instead of undoing it on the target.
/// </summary>
public class UnitSkillBuffInfo
{
    public List<ReleaseBuffInfo> _buffList = new List<ReleaseBuffInfo>();
}
