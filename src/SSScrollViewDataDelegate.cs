/*
 * Row data source: row count, row height by index, cell by index.
 */
using UnityEngine;

/// <summary>
/// 记录代理的方法
/// </summary>
public interface SSScrollViewDataDelegate
{
    int NumberOfRows();

    float HeightForRowAtIndex(int index);

    GameObject CellForRowAtIndex(int index);
}
