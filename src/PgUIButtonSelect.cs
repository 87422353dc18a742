using UnityEngine;

/// <summary>
/// A tab button that shows its selected mark while selected.
/// </summary>
public class PgUIButtonSelect : MonoBehaviour
{
    public GameObject _selectMark;
    private bool _select = false;

    public bool Select
    {
        get { return _select; }
        set
        {
            _select = value;
            NGUITools.SetActive(_selectMark, value);
        }
    }
}
