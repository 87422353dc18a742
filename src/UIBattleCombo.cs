using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The combo skills in the battle HUD: one icon per combo our generals can do, and the combo
/// morale bar they share. A click on an icon releases that combo once the bar is full. During the
/// tutorial the guide fills the bar itself, and the server's lower values are ignored until a
/// combo is released.
/// </summary>
public class UIBattleCombo : MonoBehaviour
{
    public UISprite _itemTemplate;
    public float _space = 90f;
    public UISprite _moraleBar;
    public GameObject _readyMark;
    public float _moraleMax = 100f;

    private List<WSComboSkillInfo> _comboList = new List<WSComboSkillInfo>();
    private List<GameObject> _itemList = new List<GameObject>();
    private OnDelegateWithInt _releaseDel;
    private float _morale;
    private bool _heldByGuide;

    public void Init(List<WSComboSkillInfo> comboList, OnDelegateWithInt releaseDel)
    {
        _releaseDel = releaseDel;
        _comboList.Clear();
        _comboList.AddRange(comboList);
        foreach (GameObject go in _itemList)
        {
            if (go != _itemTemplate.gameObject)
            {
                Destroy(go);
            }
        }
        _itemList.Clear();
        for (int i = 0; i < _comboList.Count; i++)
        {
            GameObject go = _itemTemplate.gameObject;
            if (i > 0)
            {
                go = NGUITools.AddChild(_itemTemplate.transform.parent.gameObject, _itemTemplate.gameObject);
            }
            go.SetActive(true);
            go.transform.localPosition = _itemTemplate.transform.localPosition + new Vector3(i * _space, 0f, 0f);
            go.GetComponent<UISprite>().spriteName = _comboList[i]._icon;
            WSUITools.GetOrAddUIButtonMessage(go, gameObject, "OnClickCombo");
            _itemList.Add(go);
        }
        if (_comboList.Count == 0)
        {
            _itemTemplate.gameObject.SetActive(false);
        }
        ShowMorale();
    }

    public void UpdateMorale(float value)
    {
        if (_heldByGuide && value < _morale)
        {
            return;
        }
        _morale = value;
        ShowMorale();
    }

    public void UpdateComboMoraleByGuide(float value)
    {
        _heldByGuide = true;
        _morale = value;
        ShowMorale();
    }

    private bool IsReady()
    {
        return _morale >= _moraleMax;
    }

    private void ShowMorale()
    {
        _moraleBar.fillAmount = Mathf.Clamp01(_morale / _moraleMax);
        if (_readyMark != null)
        {
            _readyMark.SetActive(IsReady());
        }
    }

    private void OnClickCombo(GameObject sender)
    {
        int index = _itemList.IndexOf(sender);
        if (index < 0 || !IsReady() || _releaseDel == null)
        {
            return;
        }
        _heldByGuide = false;
        _releaseDel(_comboList[index]._id);
    }
}
