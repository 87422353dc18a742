/*
 * Battle-lost panel: the continue button runs a caller-supplied callback and then destroys the
 * panel, while the data button opens a battle data analysis view. Init sets the title and decides
 * whether the equip and level-up buttons or a message text are shown.
 */
using UnityEngine;

public class UIBattleResultLose : MonoBehaviour
{
    public GameObject _btnContinue;
    public GameObject _btnEquip;
    public GameObject _btnLevelUp;

    public UILabel _labelTitle;
    public UILabel _labetEmpty;

    private OnDelegateWithNoArgs _continueCallback;

    public GameObject _btnData;

    /// <summary>
    /// The continue button's click is routed to OnBtnClick, and the data button's to ClickData.
    /// </summary>
    void Awake()
    {
        WSUITools.GetOrAddUIButtonMessage(_btnContinue, gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIEventTrigger(_btnData, this, "ClickData");
    }

    /// <summary>
    /// With no empty text, the equip and level-up buttons are shown and the message is cleared;
    /// with a text, the message is shown and both buttons are hidden.
    /// </summary>
    public void Init(OnDelegateWithNoArgs continueCallback, string title, string empty = "")
    {
        _continueCallback = continueCallback;
        _labelTitle.text = title;
        if (string.IsNullOrEmpty(empty))
        {
            _labetEmpty.text = string.Empty;
            _btnEquip.SetActive(true);
            _btnLevelUp.SetActive(true);
        }
        else
        {
            _labetEmpty.text = empty;
            _btnEquip.SetActive(false);
            _btnLevelUp.SetActive(false);
        }
    }

    /// <summary>
    /// The callback runs only for the continue button, but the panel is destroyed on any click
    /// routed here.
    /// </summary>
    private void OnBtnClick(GameObject obj)
    {
        if (_btnContinue == obj)
        {
            _continueCallback();
        }
        Close();
    }

    private void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject, 0.0f);
    }

    /// <summary>
    /// Opens the analysis view on the centre anchor and initialises it; this panel stays open
    /// underneath.
    /// </summary>
    public void ClickData()
    {
        GameObject prefabObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Battle/UI_Battle_Data_Analysis", ".prefab", typeof(GameObject), false);
        GameObject o = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefabObj, null, UIRootManage.UIType.UI_TYPE_DEFAULT,
                UIPageName.None);
        UIBattleDataAnalysis view = o.GetComponent<UIBattleDataAnalysis>();
        view.Init();
    }
}
