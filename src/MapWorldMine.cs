using UnityEngine;

/// <summary>
/// The world mine map, a scene of its own: it asks for the hole it opens at, opens the fortune
/// wheel of the nation war and closes back to the town through its callback.
/// </summary>
public class MapWorldMine : MonoBehaviour
{
    public UILabel _labelHole;
    public GameObject _btnClose;
    public GameObject _btnFortuneWheel;

    private OnDelegateWithNoArgs _closeDelegate;
    private RPGManage _rpg;

    /// <summary>
    /// holeId -1 opens on no particular hole.
    /// </summary>
    public void Init(OnDelegateWithNoArgs closeDel, int holeId, RPGManage rpg)
    {
        _closeDelegate = closeDel;
        _rpg = rpg;
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
        WSUITools.GetOrAddUIButtonMessage(_btnFortuneWheel, gameObject, "OpenFortuneWheel");
        _labelHole.text = holeId > 0 ? holeId.ToString() : string.Empty;
        if (holeId > 0)
        {
            Game.getGame().SendRequestCheckMineHole(holeId);
        }
    }

    void OpenFortuneWheel()
    {
        _rpg.OpenPage(UIPageName.FortuneWheel);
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
