using UnityEngine;

/// <summary>
/// One own general's icon in the battle HUD: icon, morale and HP sliders, a mark for each status
/// (skill ready, silenced, stunned, dead) and a cooldown sweep. Pressing and releasing the icon
/// aims and casts the general's skill through the UIBattleManage above it.
/// </summary>
public class UIBattleMainGeneralCell : MonoBehaviour
{
    public UISprite _icon;
    public UISlider _sliderMorale;
    public UISlider _sliderHp;
    public GameObject _activeSkillMark;
    public GameObject _silenceMark;
    public GameObject _vertigoMark;
    public GameObject _deathMark;
    public UISprite _cdSprite;
    public float _cdTime = 1f;

    private float _cdLeft;

    public void UpdateStatus(E_BattleGeneralsStatus status)
    {
        SetMark(status, true);
    }

    public void StopStatus(E_BattleGeneralsStatus status)
    {
        SetMark(status, false);
    }

    private void SetMark(E_BattleGeneralsStatus status, bool show)
    {
        GameObject mark = null;
        switch (status)
        {
            case E_BattleGeneralsStatus.ActiveSkill:
                mark = _activeSkillMark;
                break;
            case E_BattleGeneralsStatus.Silence:
                mark = _silenceMark;
                break;
            case E_BattleGeneralsStatus.Vertigo:
                mark = _vertigoMark;
                break;
            case E_BattleGeneralsStatus.Death:
                mark = _deathMark;
                if (_icon != null)
                {
                    NGUITools.SetGrey(_icon.gameObject, show, show);
                }
                break;
        }
        if (mark != null)
        {
            mark.SetActive(show);
        }
    }

    /// <summary>
    /// Covers the icon with a sweep that empties over _cdTime seconds.
    /// </summary>
    public void ShowCd()
    {
        _cdLeft = _cdTime;
        if (_cdSprite != null)
        {
            _cdSprite.gameObject.SetActive(true);
            _cdSprite.fillAmount = 1f;
        }
    }

    void Update()
    {
        if (_cdLeft <= 0f || _cdSprite == null)
        {
            return;
        }
        _cdLeft -= Time.deltaTime;
        _cdSprite.fillAmount = Mathf.Clamp01(_cdLeft / _cdTime);
        if (_cdLeft <= 0f)
        {
            _cdSprite.gameObject.SetActive(false);
        }
    }

    void OnPress(bool isPressed)
    {
        UIBattleManage manage = GetComponentInParent<UIBattleManage>();
        if (manage == null)
        {
            return;
        }
        if (isPressed)
        {
            manage.OnPress(gameObject);
        }
        else
        {
            manage.OnRelease(gameObject);
        }
    }

    void OnDragOut(GameObject go)
    {
        UIBattleManage manage = GetComponentInParent<UIBattleManage>();
        if (manage != null)
        {
            manage.OnDragOut();
        }
    }
}
