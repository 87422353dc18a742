using UnityEngine;

/// <summary>
/// The guide pointer of the tutorial: a finger (and talk bubble) on the button the player must
/// press next. One at a time; _instance is null while none shows.
/// </summary>
public class UIGuideNewManage : MonoBehaviour
{
    public static UIGuideNewManage _instance = null;

    private GameObject _target;

    /// <summary>
    /// Points at target, or at pointTarget inside it when given; isLeft puts the talk on the left.
    /// </summary>
    public static void Show(string talk, GameObject target, GameObject pointTarget = null, bool isLeft = true)
    {
        DestroyInstance();
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UIGuideNew", ".prefab", typeof(GameObject));
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_GAME_DIALOG);
        _instance = WSUITools.GetOrAddComponent<UIGuideNewManage>(go);
        _instance._target = target;
        GameObject point = pointTarget != null ? pointTarget : target;
        go.GetComponent<UIGuideNew>().Init(talk, point.transform.position, isLeft);
    }

    /// <summary>
    /// Called when the guided button is pressed: the pointer on that button goes away.
    /// </summary>
    public static void ResetParent(GameObject target)
    {
        if (_instance != null && _instance._target == target)
        {
            DestroyInstance();
        }
    }

    private static void DestroyInstance()
    {
        if (_instance != null)
        {
            UIRootManage.DelChild(_instance.gameObject);
            _instance = null;
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
