// Stands in for NGUI's UITable: lays its active children out in a table, left to right and then downwards,
// each column as wide and each row as tall as its largest widget.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    // Cells per row (0: all in one row). The game's tables are vertical lists, hence 1.
    public int columns = 1;
    public Vector2 padding = Vector2.zero;

    public void Reposition()
    {
        List<Transform> cells = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                cells.Add(child);
            }
        }
        int perRow = columns > 0 ? columns : (cells.Count > 0 ? cells.Count : 1);
        int rows = (cells.Count + perRow - 1) / perRow;
        float[] colWidth = new float[perRow];
        float[] rowHeight = new float[rows];
        for (int i = 0; i < cells.Count; i++)
        {
            Vector2 size = SizeOf(cells[i]);
            colWidth[i % perRow] = Mathf.Max(colWidth[i % perRow], size.x);
            rowHeight[i / perRow] = Mathf.Max(rowHeight[i / perRow], size.y);
        }
        float y = 0f;
        for (int row = 0; row < rows; row++)
        {
            float x = 0f;
            for (int col = 0; col < perRow && row * perRow + col < cells.Count; col++)
            {
                Transform cell = cells[row * perRow + col];
                x += padding.x;
                cell.localPosition = new Vector3(x, 0f - (y + padding.y), cell.localPosition.z);
                x += colWidth[col] + padding.x;
            }
            y += rowHeight[row] + padding.y * 2f;
        }
    }

    // The largest widget of the cell (widgets nested in it included).
    private static Vector2 SizeOf(Transform cell)
    {
        Vector2 size = Vector2.zero;
        foreach (UIWidget w in cell.GetComponentsInChildren<UIWidget>(false))
        {
            size.x = Mathf.Max(size.x, w.width * w.transform.localScale.x);
            size.y = Mathf.Max(size.y, w.height * w.transform.localScale.y);
        }
        return size;
    }
}
