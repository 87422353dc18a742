using ixteTro;

/// <summary>
/// A unit's status and target as last sent to the server; the unit is sent again only when
/// either differs.
/// </summary>
public class GeneralLastState
{
    public UnitStatus _status;
    public GeneralManage _target;
}
