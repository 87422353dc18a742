/// <summary>
/// 背包里的一种道具及其数量
/// </summary>
public class CItem
{
    public int _itemId;     // 道具表ID
    public int _count;      // 数量
}
