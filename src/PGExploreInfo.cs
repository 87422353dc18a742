using System.Collections.Generic;

/// <summary>
/// The player's explore state: the guide stages and the normal stages on offer (stage ids, empty
/// until the server's explore reply), and whether the last fight lost every unit.
/// </summary>
public class PGExploreInfo
{
    public List<int> _guideList = new List<int>();
    public List<int> _normalStageList = new List<int>();
    public bool _isAllDie = false;

    /// <summary>
    /// After a won explore fight: a guide stage is done, and the units live.
    /// </summary>
    public void UpdateState(int stageId)
    {
        _guideList.Remove(stageId);
        _isAllDie = false;
    }
}
