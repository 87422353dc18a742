using UnityEngine;

/// <summary>
/// The tip shown while an item or general tile is held: its name (and an item's description)
/// beside the tile. One at a time.
/// </summary>
public class UILongPressTip : MonoBehaviour
{
    public UILabel _label;

    private static UILongPressTip _instance = null;

    public static void Show(WSGeneralBaseInfo info, GameObject sender)
    {
        ShowText(info._name, sender);
    }

    public static void Show(WSItemShared item, GameObject sender)
    {
        ShowText(item._name + "\n" + item._intro, sender);
    }

    public static void DestroyInstance()
    {
        if (_instance != null)
        {
            UIRootManage.DelChild(_instance.gameObject);
            _instance = null;
        }
    }

    private static void ShowText(string text, GameObject sender)
    {
        DestroyInstance();
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UILongPressTip", ".prefab", typeof(GameObject));
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_TOP);
        _instance = go.GetComponent<UILongPressTip>();
        _instance._label.text = text;
        go.transform.position = sender.transform.position;
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
