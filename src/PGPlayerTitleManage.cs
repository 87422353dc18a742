/// <summary>
/// The player's titles.
/// </summary>
public class PGPlayerTitleManage
{
    public int _curTitleID;     // 当前佩戴的称号ID
}
