using UnityEngine;

/// <summary>
/// The world mine map, a scene of its own: it asks for the hole it opens at and closes back to
/// the town through its callback.
/// </summary>
public class MapWorldMine : MonoBehaviour
{
    public UILabel _labelHole;
    public GameObject _btnClose;

    private OnDelegateWithNoArgs _closeDelegate;

    /// <summary>
    /// holeId -1 opens on no particular hole.
    /// </summary>
    public void Init(OnDelegateWithNoArgs closeDel, int holeId, RPGManage rpg)
    {
        _closeDelegate = closeDel;
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
        _labelHole.text = holeId > 0 ? holeId.ToString() : string.Empty;
        if (holeId > 0)
        {
            Game.getGame().SendRequestCheckMineHole(holeId);
        }
    }

    void Close()
    {
        if (_closeDelegate != null)
        {
            _closeDelegate();
        }
        Destroy(gameObject);
    }
}
