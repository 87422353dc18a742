using ixteTro;

/// <summary>
/// One general of a fight as the formation hands it to the battle: its stats, grid cell and side.
/// </summary>
public class BattleUnitInfo
{
    public long _gGeneralId;
    public int _dataId;
    public int _force;
    public int _intellect;
    public float _hpCurrent;
    public float _hpTotal;
    public float _speed;
    public int _rotate;
    public BattleFormation _formation;
    public TeamType _rushType;
    public BattleGeneralType _gType;
    public int _morale;
    public int _moraleMax;
    public bool _invisible;
    public OfficerQualityLevel _qLevel;
    public int _level;
    public int _techLevel;
    public WSBossInfo _bossInfo;
}
