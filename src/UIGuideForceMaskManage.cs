/*
 * Keeps at most one mask, tracked in a static field. Show builds it under the center anchor as a
 * mask-type child, DestroyInstance removes it, and OnDestroy clears the field when the mask is
 * destroyed some other way.
 */
using UnityEngine;

/// <summary>
/// A full-screen mask that blocks the town's UI while the tutorial walks the player somewhere.
/// </summary>
public class UIGuideForceMaskManage : MonoBehaviour
{
    private static UIGuideForceMaskManage _instance = null;

    public static void Show()
    {
        // Calling Show again while a mask exists does nothing.
        if (_instance != null)
        {
            return;
        }
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UIGuideForceMask", ".prefab", typeof(GameObject));
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_MASK);
        _instance = WSUITools.GetOrAddComponent<UIGuideForceMaskManage>(go);
    }

    public static void DestroyInstance()
    {
        if (_instance != null)
        {
            UIRootManage.DelChild(_instance.gameObject);
            _instance = null;
        }
    }

    void OnDestroy()
    {
        // Clears the field only while it still points at this mask, so destroying an old mask
        // cannot lose track of a newer one.
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
