/*
 * Shows queued roll-win tips one at a time, each faded by an alpha tween. Callers queue responses
 * with AddTip. In every LateUpdate where the tween is idle, the oldest queued tip is shown; if the
 * queue is empty, the close callback runs and the object is removed from the UI root. ShowTip
 * looks up the roll and member in the group data, fills the labels and sprites, restarts the tween
 * and dequeues the response.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ixteTro;
using System;

public class UIGroupBossRollTip : MonoBehaviour 
{
	public UILabel _labelName;
	public UILabel _labelItem;
	public UISprite _bg;
	public UISprite _icon;
	public UISprite _frame;
	
	List<GroupBattleItemEndResponse> _tipList = new List<GroupBattleItemEndResponse>();
	public TweenAlpha _tweenAlpha;
	OnDelegateWithNoArgs _closeDel;
	
	public void Init( OnDelegateWithNoArgs closeDel )
	{
		_closeDel = closeDel;
	}
	
	public void AddTip( GroupBattleItemEndResponse resp )
	{
		_tipList.Add( resp );
	}
	
	public bool IsTweenPlay()
	{
		// The tween's enabled flag serves as the tip-is-showing state.
		return _tweenAlpha.enabled;
		
	}
	
	void LateUpdate()
	{
		// Because this runs every frame, a tip must be queued before the first idle LateUpdate, or
		// the tip closes at once.
		if( !IsTweenPlay() )
		{
			if( _tipList.Count > 0 )
			{
				ShowTip( _tipList[0] );
			}
			else
			{
				Close();
			}
		}
	}
	
	private void Close()
	{
		if( _closeDel != null )
		{
			_closeDel();
		}
		
		UIRootManage.DelChild( gameObject );
	}
	
	private void ShowTip( GroupBattleItemEndResponse resp )
	{
		PGGroup group = Game.getGame()._playerInfo._group;
		PGGroupRollInfo rollInfo = group._groupBattleInfo.FindRollInfo( resp.id );
		RoleCardInfo roleInfo = group.GetMemberInfo( resp.roleId );
		if( roleInfo != null )
		{
			_labelName.text = roleInfo.roleName;
		}
		DropItem item = Game.getGame().GetItemDisplayInfo( rollInfo._itemId );
		if( item != null )
		{
			// For example, an item count of 3 shows the item name and, on a new line, x3.
			_labelItem.text = item._baseItem._name + System.Environment.NewLine + "x" + rollInfo._itemCount;
			_bg.spriteName =  item.background;
			_icon.spriteName = item.icon;
			_frame.spriteName = item.frame;
		}
		
		_tweenAlpha.ResetToBeginning();
		_tweenAlpha.Play();
		_tipList.Remove( resp );
	}
}
