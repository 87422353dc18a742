using UnityEngine;

/// <summary>
/// One amount of the player data bar with its "get more" button.
/// </summary>
public class UIPlayerMoneyItem : MonoBehaviour
{
    public UILabel _label;
    public UISprite _plusButton;
}
