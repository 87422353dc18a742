/// <summary>
/// Texts of the VTC publisher's SDK: the rating button's title and the rating message.
/// </summary>
public class VTCSDK
{
    public static string _ratingTitle = string.Empty;
    public static string _ratingStr = string.Empty;
}
