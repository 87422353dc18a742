using UnityEngine;

/// <summary>
/// The player's head in the town: icon, name, level and VIP.
/// </summary>
public class UIHeadManage : MonoBehaviour
{
    public UISprite _icon;
    public UILabel _labelName;
    public UILabel _labelLevel;
    public UILabel _labelVip;

    public void UpdateUI()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        _icon.spriteName = Game.getGame().GetIconNameWithIconId(player.IconId);
        _labelName.text = player._nickName;
        _labelLevel.text = player._level.ToString();
        _labelVip.text = player._VIP.ToString();
    }
}
