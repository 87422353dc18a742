using UnityEngine;

/// <summary>
/// The story talk window: shows a talk and runs its callback when it is clicked through; in auto
/// play it ends by itself after autoTime seconds. Only one talk is shown at a time.
/// </summary>
public class PGTalkManage : MonoBehaviour
{
    public UILabel _label;

    private static PGTalkManage _instance;
    private OnDelegateWithNoArgs _callback;
    private bool _canSkip;

    public static void ShowTalkUI(int talkId, OnDelegateWithNoArgs callback, bool hideMainUI, bool inBattle, bool canSkip, bool autoPlay, float autoTime)
    {
        DestroyTalkUI();
        if (hideMainUI)
        {
            UIRootManage.Instance.SetViewStatus(false);
        }
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Talk/UITalkPanel", ".prefab", typeof(GameObject), false);
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        _instance = go.GetComponent<PGTalkManage>();
        _instance._callback = callback;
        _instance._canSkip = canSkip;
        _instance._label.text = Language.Get("对话") + " " + talkId;
        if (autoPlay && autoTime > 0)
        {
            _instance.Invoke("Finish", autoTime);
        }
    }

    public static void DestroyTalkUI()
    {
        if (_instance != null)
        {
            Destroy(_instance.gameObject);
            _instance = null;
        }
    }

    void OnClick()
    {
        if (_canSkip)
        {
            Finish();
        }
    }

    private void Finish()
    {
        OnDelegateWithNoArgs callback = _callback;
        DestroyTalkUI();
        UIRootManage.Instance.SetViewStatus(true);
        if (callback != null)
        {
            callback();
        }
    }
}
