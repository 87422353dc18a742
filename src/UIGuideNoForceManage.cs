using UnityEngine;

/// <summary>
/// A hint pointer the player may ignore: a finger and talk at a position, for a button. It goes
/// away with DestroyInstance or when its button is gone.
/// </summary>
public class UIGuideNoForceManage : MonoBehaviour
{
    private static UIGuideNoForceManage _instance = null;

    private GameObject _target;

    public static void Show(string talk, Vector3 fingerPos, GameObject target, bool isLeft)
    {
        DestroyInstance();
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_No_Force_Panel", ".prefab", typeof(GameObject));
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_GAME_DIALOG);
        _instance = WSUITools.GetOrAddComponent<UIGuideNoForceManage>(go);
        _instance._target = target;
        go.GetComponent<UI_Guide_No_Force_Panel>().Init(talk, fingerPos, isLeft);
    }

    public static void DestroyInstance()
    {
        if (_instance != null)
        {
            UIRootManage.DelChild(_instance.gameObject);
            _instance = null;
        }
    }

    void Update()
    {
        if (_instance == this && (_target == null || !_target.activeInHierarchy))
        {
            DestroyInstance();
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
