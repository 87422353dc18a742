/// <summary>
/// Groups a WSBulletinInfo, an integer type code and a list of strings.
/// </summary>
public class CBulletinInfo
{
    public WSBulletinInfo _baseInfo;
    public int _type;
    /// <summary>
    /// Starts as an empty list rather than null, so callers can add to it directly.
    /// </summary>
    public System.Collections.Generic.List<string> _param = new System.Collections.Generic.List<string>();
}
