using System.Collections.Generic;

/// <summary>
/// Technology state: the hammers (治世之锤) each technology needs for its next level.
/// </summary>
public class PGTechInfo
{
    public Dictionary<PGTechnologyType, int> _nextLevelStones = new Dictionary<PGTechnologyType, int>();   // 0或以下表示已满级

    /// <summary>
    /// The fewest hammers that upgrade some technology, -1 when none can go up: with that many
    /// the player can upgrade at least one.
    /// </summary>
    public int GetMostStoneNeed()
    {
        int need = -1;
        foreach (int stones in _nextLevelStones.Values)
        {
            if (stones > 0 && (need == -1 || stones < need))
            {
                need = stones;
            }
        }
        return need;
    }
}
