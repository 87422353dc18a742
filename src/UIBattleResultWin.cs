using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

/// <summary>
/// The victory panel: the drops in head cells, and for a stage the stars won, dropped in one by
/// one with a camera shake each. When the stars are shown the extra reward windows are asked for
/// (arena best rank, role upgrade); the continue button then leaves the battle.
/// </summary>
public class UIBattleResultWin : MonoBehaviour
{
    public GameObject _btnContinue;
    public List<GameObject> _starList = new List<GameObject>();
    public List<UI_Drop_Result_Head> _headList = new List<UI_Drop_Result_Head>();
    public UILabel _labelDescrip;
    public float _starInterval = 0.3f;

    private OnDelegateWithNoArgs _continueCallback;
    private OnDelegateWithNoArgs _shakeCallback;
    private OnDelegateWithNoArgs _moreRewardCallback;

    /// <summary>
    /// A star of -1 or less hides the stars (not a stage with stars).
    /// </summary>
    public void Init(DropResult dropResult, OnDelegateWithNoArgs continueCallback, OnDelegateWithNoArgs shakeCallback,
                     OnDelegateWithNoArgs moreRewardCallback, int star)
    {
        _continueCallback = continueCallback;
        _shakeCallback = shakeCallback;
        _moreRewardCallback = moreRewardCallback;
        WSUITools.GetOrAddUIButtonMessage(_btnContinue, gameObject, "OnBtnClick");

        int k = 0;
        if (dropResult != null)
        {
            List<DropItem> itemList = Game.getGame().GetDropList(dropResult, true, true, true, true);
            for (; k < itemList.Count && k < _headList.Count; k++)
            {
                _headList[k].Init(itemList[k]);
            }
        }
        for (int i = k; i < _headList.Count; i++)
        {
            _headList[i].gameObject.SetActive(false);
        }
        _labelDescrip.text = k > 0 ? string.Empty : Language.Get("此次战斗未获得物品");

        foreach (GameObject go in _starList)
        {
            go.SetActive(false);
        }
        StartCoroutine(ShowStars(star));
    }

    private IEnumerator ShowStars(int star)
    {
        for (int i = 0; i < star && i < _starList.Count; i++)
        {
            yield return new WaitForSeconds(_starInterval);
            _starList[i].SetActive(true);
            if (_shakeCallback != null)
            {
                _shakeCallback();
            }
        }
        if (_moreRewardCallback != null)
        {
            _moreRewardCallback();
        }
    }

    private void OnBtnClick(GameObject obj)
    {
        if (obj != _btnContinue)
        {
            return;
        }
        if (_continueCallback != null)
        {
            _continueCallback();
        }
        PGResouceManage.Instance.DestroyRes(gameObject, 0f);
    }
}
