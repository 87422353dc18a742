/*
 * Wraps a single bullet screen dialog behind a lazily created singleton. Show builds the dialog
 * once from its prefab under the center anchor and caches its UIBulletScreen component. Add,
 * SetOpen and IsOpen pass their calls on to that component.
 */
using UnityEngine;

public class PGBulletScreen
{
    static PGBulletScreen _instance;
    private PGBulletScreen() { }

    public static PGBulletScreen GetInstance()
    {
        if(_instance == null)
        {
            _instance = new PGBulletScreen();
        }
        return _instance;
    }

    private UIBulletScreen _bulletScreenUI;
    public void Show()
    {
        if (_bulletScreenUI == null)
        {
            GameObject source = PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UI_Bullet_Screen", ".prefab", typeof(GameObject), false) as GameObject;

            GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, source, null, UIRootManage.UIType.UI_TYPE_DIALOG, UIPageName.BulletScreen);

            // Kept across scene loads, like the group chat dialog.
            UIRootManage.SetDontDestroyOnLoad(go);
            
            // Add, SetOpen and IsOpen check this cached component for null, so until Show has run
            // they do nothing or report false.
            _bulletScreenUI = go.GetComponent<UIBulletScreen>();

           
        }
    }

    public void Hide()
    {
        if (_bulletScreenUI != null)
        {
            UIRootManage.DelChild(_bulletScreenUI.gameObject);
        }
    }

    public void Add(string msg)
    {
        if (_bulletScreenUI != null)
        {
            _bulletScreenUI.Add(msg);
        }
    }

    public void SetOpen(bool isOpen)
    {
        if (_bulletScreenUI != null)
        {
            _bulletScreenUI.SetOpen(isOpen);
        }
    }

    public bool IsOpen()
    {
        if (_bulletScreenUI != null)
        {
            return _bulletScreenUI.IsOpen;
        }
        return false;
    }
}
