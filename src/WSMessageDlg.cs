using UnityEngine;

/// <summary>
/// Short notice: a text under the UI root's centre anchor, above the pages. A new notice replaces
/// the one showing; a click on it closes it.
/// </summary>
public class WSMessageDlg : MonoBehaviour
{
    private const float ShowSeconds = 2f;

    private static WSMessageDlg _current;

    /// <summary>
    /// With autoClose the notice also goes by itself after two seconds.
    /// </summary>
    public static void DoModal(string text, bool autoClose)
    {
        if (_current != null)
        {
            Destroy(_current.gameObject);
        }
        GameObject parent = UIRootManage.Instance._anchorCenter.gameObject;
        GameObject go = new GameObject("WSMessageDlg");
        go.layer = parent.layer;
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.AddComponent<UIPanel>().depth = (int)UIRootManage.UIType.UI_TYPE_ALERT;
        go.AddComponent<UILabel>().text = text;
        _current = go.AddComponent<WSMessageDlg>();
        WSUITools.GetOrAddUIButtonMessage(go, go, "Close");
        if (autoClose)
        {
            Destroy(go, ShowSeconds);
        }
    }

    void Close()
    {
        Destroy(gameObject);
    }
}
