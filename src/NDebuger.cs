/// <summary>
/// The town UI's name for its debug log (RPGManageUIScript aliases Debuger to it); it logs
/// nothing of its own.
/// </summary>
public class NDebuger
{
}
