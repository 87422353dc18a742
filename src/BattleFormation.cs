using System;

/// <summary>
/// A cell of the formation grid: column _x, row _y.
/// </summary>
[Serializable]
public class BattleFormation
{
    public int _x;
    public int _y;

    public BattleFormation()
    {
    }

    public BattleFormation(int x, int y)
    {
        _x = x;
        _y = y;
    }

    public bool Compare(BattleFormation other)
    {
        return other != null && _x == other._x && _y == other._y;
    }
}
