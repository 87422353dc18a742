using UnityEngine;

/// <summary>
/// TableView 委托
/// 展示Cell 的内容
/// </summary>
public interface OWTableViewDelegate
{
    /// <summary>
    /// Returns the cell to show at the given index.
    /// </summary>
    OWTableViewCell ConfigCellAtTable(OWTableView table, int index);
}
