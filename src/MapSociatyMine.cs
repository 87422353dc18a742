using UnityEngine;

/// <summary>
/// The society mine map, a scene of its own that closes back to the town through its callback.
/// </summary>
public class MapSociatyMine : MonoBehaviour
{
    public GameObject _btnClose;

    private OnDelegateWithNoArgs _closeDelegate;

    public void Init(OnDelegateWithNoArgs closeDel)
    {
        _closeDelegate = closeDel;
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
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
