using UnityEngine;

/// <summary>
/// The loading screen: a panel on the UI root (above the pages, kept across scenes) whose label
/// shows the progress while a scene or a big page loads.
/// </summary>
public class Loading
{
    private static Loading _instance;

    public static Loading Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Loading();
            }
            return _instance;
        }
    }

    private GameObject _screen;
    private UILabel _label;
    private float _progress;
    private OnDelegateWithNoArgs _finished;

    public float CurProgress
    {
        get { return _progress; }
    }

    public void StartLoading(OnDelegateWithNoArgs finished = null)
    {
        _finished = finished;
        _progress = 0f;
        GetScreen().SetActive(true);
        ShowProgress();
    }

    public void UpdateLoadProgress(float progress)
    {
        _progress = Mathf.Clamp01(progress);
        ShowProgress();
    }

    /// <summary>
    /// Hides the screen, then calls the delegate given to StartLoading once.
    /// </summary>
    public void LoadingFinished()
    {
        _progress = 1f;
        if (_screen != null)
        {
            _screen.SetActive(false);
        }
        OnDelegateWithNoArgs finished = _finished;
        _finished = null;
        if (finished != null)
        {
            finished();
        }
    }

    private void ShowProgress()
    {
        GetScreen();
        _label.text = Language.Get("加载中 {0}%", Mathf.RoundToInt(_progress * 100f));
    }

    private GameObject GetScreen()
    {
        if (_screen == null)
        {
            GameObject root = UIRootManage.Instance.gameObject;
            _screen = new GameObject("Loading");
            _screen.layer = root.layer;
            _screen.transform.parent = root.transform;
            _screen.transform.localScale = Vector3.one;
            _screen.AddComponent<UIPanel>().depth = (int)UIRootManage.UIType.UI_TYPE_LOADING;
            GameObject label = new GameObject("LoadingProgress");
            label.layer = root.layer;
            label.transform.parent = _screen.transform;
            label.transform.localScale = Vector3.one;
            _label = label.AddComponent<UILabel>();
            _screen.SetActive(false);
        }
        return _screen;
    }
}
