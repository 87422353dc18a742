/*
 * Sky-ladder battle result panel: Init switches between the win and fail views, fills the score
 * labels, and fills the drop heads, hiding the unused ones. The continue button runs the caller's
 * callback and then destroys the panel, while the data button opens the battle data analysis view.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class UI_Battle_Result_Skyladder : MonoBehaviour
{
    public GameObject  _winUI;
    public GameObject  _failUI;

    public UIButton _btnContinue;

    public UILabel _labelChange;
    public UILabel _labelPreScore;
    public UILabel _labelAfterScore;
    public UILabel _labelWinContinue;
    public UILabel _labelExp;
    
    public UILabel _labelDescrip;

    public GameObject _btnData;
    
    private OnDelegateWithNoArgs _continueCallback;

    /// <summary>
    /// Fixed set of drop slots; drops beyond the number of slots are not shown.
    /// </summary>
    public List<UI_Drop_Result_Head> _headList = new List<UI_Drop_Result_Head>();

    private List<DropItem> _itemList = new List<DropItem>();


    void Awake()
    {
        WSUITools.GetOrAddUIEventTrigger(_btnData, this, "ClickData");
    }

	/// <summary>
	/// The continue click is wired here rather than in Awake. A null response fills every label
	/// with zero values instead.
	/// </summary>
	public void Init(DropResult dropResult, OnDelegateWithNoArgs continueCallback, SkyLadderBattleResultResponse resp, bool win)
    {
        _continueCallback = continueCallback;

        WSUITools.GetOrAddUIButtonMessage(_btnContinue.gameObject, gameObject, "OnBtnClick");
        if (win)
        {
            _winUI.SetActive(true);
            _failUI.SetActive(false);
        }
        else
        {
            _winUI.SetActive(false);
            _failUI.SetActive(true);
        }

        if (resp != null)
        {
            // The win-streak bonus is shown separately, so the base change leaves it out: pre
            // 1000, cur 1030 and streak 10 give + 20 here and + 10 on the streak label.
            int change = resp.curScore - resp.preScore - resp.straightWinScore;
            _labelChange.text = GenerateString(change);
            _labelPreScore.text = resp.preScore.ToString();
            _labelAfterScore.text = resp.curScore.ToString();
            _labelWinContinue.text = GenerateString(resp.straightWinScore);
            _labelExp.text = GenerateString(resp.experienceValue);    
        }
        else
        {
            _labelChange.text = "+ 0";
            _labelPreScore.text = "0";
            _labelAfterScore.text = "0";
            _labelWinContinue.text = "+ 0";
            _labelExp.text = "+ 0";
        }
        
		// k runs on from the filled slots, so the second loop hides only the slots that got no
		// drop. With 2 drops and 5 slots, slots 2 to 4 are hidden.
		int k = 0;
		if (dropResult != null)
		{
			_itemList = Game.getGame().GetDropList(dropResult, true, true, false, true);
			for (; k < _itemList.Count && k < _headList.Count; k ++)
			{
				_headList[k].Init(_itemList[k]);
			}
		}
		for (; k < _headList.Count; k ++)
		{
			_headList[k].gameObject.SetActive(false);
		}
        // The first slot's active state is the sign that any drop was shown; if it is active the
        // message is blanked, otherwise the no-items message appears.
        if (_headList[0].gameObject.activeSelf)
        {
            _labelDescrip.text = string.Empty;
        }
        else
        {
            _labelDescrip.text = Language.Get("此次战斗未获得物品");
        }
    }

    /// <summary>
    /// Adds a sign and colour: 15 gives + 15 in green, and -15 gives - 15 in red, with the digits
    /// always the absolute value.
    /// </summary>
    private string GenerateString(int change)
    {
        if (change >= 0)
        {
            return "[ADFF2F]+ " + change + "[-]";
        }
        else
        {
            return "[EE0000]- " + (-change) + "[-]";
        }
    }

    private void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject, 0.0f);
    }

    /// <summary>
    /// Only the continue button runs the callback and closes the panel; other senders are ignored.
    /// </summary>
    private void OnBtnClick(GameObject obj)
    {
        if (_btnContinue.gameObject == obj)
        {
            _continueCallback();
            Close();
        }       
    }

    public void ClickData()
    {
        GameObject prefabObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Battle/UI_Battle_Data_Analysis", ".prefab", typeof(GameObject), false);
        GameObject o = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefabObj, null, UIRootManage.UIType.UI_TYPE_DEFAULT,
                UIPageName.None);
        UIBattleDataAnalysis view = o.GetComponent<UIBattleDataAnalysis>();
        view.Init();
    }

}
