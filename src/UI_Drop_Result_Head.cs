using UnityEngine;

/// <summary>
/// One dropped item in a result panel: its icon in the quality frame and background of the drop,
/// and the count.
/// </summary>
public class UI_Drop_Result_Head : MonoBehaviour
{
    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    public UILabel _count;

    public void Init(DropItem item)
    {
        gameObject.SetActive(true);
        _icon.atlas = item._atlas;
        _icon.spriteName = item.icon;
        _background.spriteName = item.background;
        _frame.spriteName = item.frame;
        _count.text = "x" + item.count;
    }
}
