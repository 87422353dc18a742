/*
 * Shows group boss roll results in one shared tip dialog. The first Show builds the dialog, and
 * every call, the first included, appends its response with AddTip.
 */
using UnityEngine;
using ixteTro;

public class PGGroupRollTip
{
    static PGGroupRollTip _instance;
    private PGGroupRollTip() { }

    public static PGGroupRollTip GetInstance()
    {
        if (_instance == null)
        {
            _instance = new PGGroupRollTip();
        }
        return _instance;
    }

    private UIGroupBossRollTip _tipUI;
    public void Show(GroupBattleItemEndResponse resp)
    {
        if (_tipUI == null)
        {
            GameObject source = PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UI_Group_Boss_Roll_Tip", ".prefab", typeof(GameObject), false) as GameObject;

            GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, source, null, UIRootManage.UIType.UI_TYPE_GAME_DIALOG, UIPageName.None);
            
            _tipUI = go.GetComponent<UIGroupBossRollTip>();

            // The callback passed here clears _tipUI, so any Show after it runs builds a new
            // dialog.
            _tipUI.Init(new OnDelegateWithNoArgs(CloseTipBack));
        }

        _tipUI.AddTip(resp);

    }

    //删除对象
    private void CloseTipBack()
    {
        _tipUI = null;
    }
}
