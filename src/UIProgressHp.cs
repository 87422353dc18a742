using UnityEngine;

/// <summary>
/// The bar over a general's head: name, level, army type, HP slider and morale fill. It follows the
/// node it was given.
/// </summary>
public class UIProgressHp : MonoBehaviour
{
    public UILabel _label;
    public UILabel _levelLabel;
    public UISprite _hpBg;
    public UISprite _typeBg;
    public UILabel _typeLb;
    public UISlider _slider;
    public UISprite _morale;

    private Transform _target;

    public void Init(Transform target, int level, BattleGeneralType type, string hpBackground)
    {
        _target = target;
        _levelLabel.text = level.ToString();
        _hpBg.spriteName = hpBackground;
    }

    public void SetVisible(bool visible)
    {
        NGUITools.SetActive(gameObject, visible);
    }

    void LateUpdate()
    {
        if (_target != null)
        {
            transform.position = _target.position;
        }
    }
}
