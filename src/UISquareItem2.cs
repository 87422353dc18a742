/*
 * Slot widget with a background, icon, frame, level label, star and sign. UpdateInfo fills it from
 * a DropItem and makes a click report the stored index. Holding a press shows a tip for the item's
 * general or base item, and releasing removes it.
 */
using UnityEngine;

public class UISquareItem2 : MonoBehaviour
{
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public UILabel _label;
	public GameObject _star;
	public GameObject _sign;

	int _intIndex;
	OnDelegateWithInt _intDelegate;
	DropItem _dropItem;

	public void UpdateInfo(DropItem dt, int intIndex, OnDelegateWithInt del)
	{
		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");
		_intIndex = intIndex;
		_intDelegate = del;

		_dropItem = dt;
		// All three sprites take the drop item's atlas before their sprite names are set.
		_icon.atlas = dt._atlas;
		_background.atlas = dt._atlas;
		_frame.atlas = dt._atlas;
		
		_icon.spriteName = dt.icon;
		_background.spriteName = dt.background;
		_frame.spriteName = dt.frame;
	}

	void Click()
	{
		if(_intDelegate != null)
		{
			_intDelegate(_intIndex);
		}
	}
	
	void OnPressedBegin(GameObject sender)
	{
		// Slots never filled by UpdateInfo show no tip.
		if(_dropItem == null)
		{
			return;
		}
		// General info takes priority over the base item when both are set.
		if(_dropItem._generalInfo != null)
		{
			UILongPressTip.Show(_dropItem._generalInfo._baseGeneralInfo, sender);
		}
		else if(_dropItem._baseItem != null)
		{
			UILongPressTip.Show(_dropItem._baseItem, sender);
		}
	}
	
	void OnPressedEnd()
	{
		UILongPressTip.DestroyInstance();
	}
}
