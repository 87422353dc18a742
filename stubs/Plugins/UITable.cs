// Stands in for NGUI's UITable: lays its active children out as the game's tables are, a vertical list, each row
// as tall as its largest widget.
using UnityEngine;

public class UITable : MonoBehaviour
{
    public void Reposition()
    {
        float y = 0f;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform cell = transform.GetChild(i);
            if (cell.gameObject.activeSelf)
            {
                cell.localPosition = new Vector3(0f, -y, cell.localPosition.z);
                y += Height(cell);
            }
        }
    }

    // The tallest widget of the cell (widgets nested in it included).
    private static float Height(Transform cell)
    {
        float height = 0f;
        foreach (UIWidget w in cell.GetComponentsInChildren<UIWidget>(false))
        {
            height = Mathf.Max(height, w.height * w.transform.localScale.y);
        }
        return height;
    }
}
