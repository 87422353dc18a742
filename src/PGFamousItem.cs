/// <summary>
/// 名将列表中的一项；只作为 OnDelegateWithPGFamousItem 的参数类型出现
/// </summary>
public class PGFamousItem
{
}
