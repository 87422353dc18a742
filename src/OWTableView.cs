using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list whose rows come from its delegate: UpdateTable asks for the cells at index 0, 1, 2...
/// until the delegate returns none, keeps them in _cellList and lays them out with _uiTable.
/// Drags move the list vertically while scrolling is allowed (Reset).
/// </summary>
public class OWTableView : MonoBehaviour
{
    public UITable _uiTable;
    public List<OWTableViewCell> _cellList = new List<OWTableViewCell>();
    public bool _canScroll = true;

    private OWTableViewDelegate _delegate;
    private Vector3 _startPosition = Vector3.zero;

    public void Init(OWTableViewDelegate del)
    {
        _delegate = del;
        _startPosition = _uiTable.transform.localPosition;
    }

    public void UpdateTable()
    {
        // Old rows are hidden at once, since Destroy only takes effect at the end of the frame.
        foreach (OWTableViewCell cell in _cellList)
        {
            if (cell != null)
            {
                cell.gameObject.SetActive(false);
                Destroy(cell.gameObject);
            }
        }
        _cellList.Clear();

        if (_delegate != null)
        {
            for (int i = 0; ; i++)
            {
                OWTableViewCell cell = _delegate.ConfigCellAtTable(this, i);
                if (cell == null)
                {
                    break;
                }
                _cellList.Add(cell);
            }
        }
        _uiTable.Reposition();
    }

    /// <summary>
    /// Lays the rows out again from the top of the list; canScroll says whether drags may move it.
    /// </summary>
    public void Reset(bool canScroll)
    {
        _canScroll = canScroll;
        _uiTable.transform.localPosition = _startPosition;
        _uiTable.Reposition();
    }

    void OnDrag(Vector2 delta)
    {
        if (_canScroll)
        {
            _uiTable.transform.localPosition += new Vector3(0f, delta.y, 0f);
        }
    }
}
