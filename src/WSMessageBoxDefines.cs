/// <summary>
/// Indices WSMessageBox reports for its buttons: the first (confirm) button is 1.
/// </summary>
public class WSMessageBoxDefines
{
    public const int ButtonIndex1 = 1;
}
