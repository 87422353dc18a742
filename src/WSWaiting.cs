using UnityEngine;

/// <summary>
/// The "waiting for the server" overlay: a panel on the UI root (above the pages, kept across
/// scenes). Game shows it with Init when it sends a request that waits for its answer and hides
/// it with Close once no answer is outstanding.
/// </summary>
public class WSWaiting
{
    private static WSWaiting _instance;

    public static WSWaiting Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WSWaiting();
            }
            return _instance;
        }
    }

    private GameObject _screen;
    private UILabel _label;

    /// <summary>
    /// Shows the overlay with the text, or with "请稍候" when the text is empty.
    /// </summary>
    public void Init(string text)
    {
        if (_screen == null)
        {
            GameObject root = UIRootManage.Instance.gameObject;
            _screen = new GameObject("WSWaiting");
            _screen.layer = root.layer;
            _screen.transform.parent = root.transform;
            _screen.transform.localScale = Vector3.one;
            _screen.AddComponent<UIPanel>().depth = (int)UIRootManage.UIType.UI_TYPE_ALERT;
            GameObject label = new GameObject("WaitingText");
            label.layer = root.layer;
            label.transform.parent = _screen.transform;
            label.transform.localScale = Vector3.one;
            _label = label.AddComponent<UILabel>();
        }
        _label.text = string.IsNullOrEmpty(text) ? Language.Get("请稍候") : text;
        _screen.SetActive(true);
    }

    public void Close()
    {
        if (_screen != null)
        {
            _screen.SetActive(false);
        }
    }
}
