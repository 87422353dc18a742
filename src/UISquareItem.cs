using UnityEngine;

/// <summary>
/// The item tile of UISquareItem2 with a caption under it: UpdateInfo also shows the item's name.
/// </summary>
public class UISquareItem : UISquareItem2
{
    public UILabel _name;

    public new void UpdateInfo(DropItem dt, int intIndex, OnDelegateWithInt del)
    {
        base.UpdateInfo(dt, intIndex, del);
        _name.text = dt._baseItem != null ? dt._baseItem._name : string.Empty;
    }
}
