/// <summary>
/// Fief state seen from the town.
/// </summary>
public class PGFiefInfo
{
    public bool _isNewRed;      // 封地有新消息，主城按钮显示红点
}
