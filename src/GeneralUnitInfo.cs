using ixteTro;

/// <summary>
/// A general as named in a kill notice: icon, name, quality and whether it fights on our side.
/// </summary>
public class GeneralUnitInfo
{
    public string _icon;
    public string _name;
    public OfficerQualityLevel _qLevel;
    public bool _isSelf;
}
