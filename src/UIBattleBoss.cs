using UnityEngine;

/// <summary>
/// The boss bar at the top of a boss fight: the boss's name and head icon and its HP (0 to 1).
/// </summary>
public class UIBattleBoss : MonoBehaviour
{
    public UILabel _nameLabel;
    public UISprite _icon;
    public UISprite _hpBar;
    public UILabel _hpLabel;

    public void Init(string name, string icon)
    {
        _nameLabel.text = name;
        _icon.spriteName = icon;
        UpdateHp(1f);
    }

    public void UpdateHp(float hp)
    {
        hp = Mathf.Clamp01(hp);
        _hpBar.fillAmount = hp;
        _hpLabel.text = Mathf.RoundToInt(hp * 100f) + "%";
    }
}
