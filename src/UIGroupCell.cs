/*
 * A team slot cell with two modes: a member slot via the six-argument UpdateInfo and an add slot
 * via the single-delegate UpdateInfo. For a member it shows name, icon, captain mark, officer
 * squares limited by the boss's card limit and a ready button. A null member is an invite slot
 * with its ready controls hidden. NGUI button messages route clicks on the icon, squares and ready
 * button to handlers that pass the member or its role id to the stored delegates; the add slot's
 * click passes 0.
 */
using UnityEngine;
using ixteTro;
using System.Collections.Generic;

public class UIGroupCell : OWTableViewCell 
{
	public PGUITextureTools _textureIcon;
	public UILabel _name;
	public GameObject _markSprite;
	public GameObject _markLabel;
	public GameObject _markCaptain;
	public GameObject _btnReady;
	public UISprite _spriteReady;
	public List<UISquareItem> _suqares = new List<UISquareItem>();
	
	ixteTro.GroupMemberInfo _memberInfo;
	OnDelegateWithLong _delegateLong;
	OnDelegateWithObject _delegateGenerals;
	OnDelegateWithObject _delegateObject;
	
	public void UpdateInfo( WSBossInfo bossInfo, long captainRoleId, ixteTro.GroupMemberInfo info, OnDelegateWithLong del, OnDelegateWithObject generalsDel
		                   , OnDelegateWithObject objDel )
	{
		_memberInfo = info;
		_delegateLong = del;
		_delegateGenerals = generalsDel;
		_delegateObject = objDel;

		// Null info is an empty invite slot; the delegates are stored anyway and the ready
		// controls are hidden.
		if( info == null )
		{
			SetReadyState();
			return ;
		}
		
		_name.text = info.roleInfo.roleName;
		
		string iconName = Game.getGame().GetIconNameWithIconId( info.roleInfo.roleIcon );
		_textureIcon.InitTexture( string.Format( "/package_image_icon/{0}_2", iconName ) );
		WSUITools.GetOrAddUIButtonMessage( _textureIcon.transform.parent.gameObject, gameObject, "ClickIcon" );
		
		NGUITools.SetActive( _markCaptain, info.roleInfo.roleId == captainRoleId );

		//SquareItem
		for( int i = 0; i < _suqares.Count; i++ )
		{
			UISquareItem square = _suqares[i];
			// Squares beyond the boss's card limit are hidden. For example, with a limit of 3 and
			// five squares, squares 3 and 4 are hidden.
			if( i >= bossInfo._cardLimit )
			{
				NGUITools.SetActive( square.gameObject, false );
				continue ;
			}
			
			PlayerInfo playerInfo = Game.getGame()._playerInfo;
			// Only the local player's own squares get the generals click handler.
			if( playerInfo._roleId == info.roleInfo.roleId )
			{
				WSUITools.GetOrAddUIButtonMessage( square.gameObject, gameObject, "ClickGenerals" );
			}
			// Squares with an officer show its art and level; squares past the member's officer
			// count show the empty sign instead.
			if( info.officerInfos.Count > i )
			{
				square._icon.enabled = true;
				square._background.enabled = true;
				square._frame.enabled = true;
				NGUITools.SetActive( square._sign, false);

				ArenaPlayerOfficerInfo arenaOfficerInfo = info.officerInfos[i];
				square._background.spriteName = Global.GetIconBackground( arenaOfficerInfo.qLevel );
				square._frame.spriteName = Global.GetIconFrame( arenaOfficerInfo.qLevel );
				square._icon.spriteName = Game.getGame().GetIconNameWithIconId( arenaOfficerInfo.dataId);
				square._name.text = arenaOfficerInfo.level.ToString();
			}
			else
			{
				square._icon.enabled = false;
				square._background.enabled = false;
				square._frame.enabled = false;
				square._name.text = string.Empty;
				NGUITools.SetActive( square._sign, true );
			}
		}
		
		SetReadyState();
	}
	
	private void SetReadyState()
	{
		// The handler is attached even for invite slots, where the button is then hidden.
		WSUITools.GetOrAddUIButtonMessage( _btnReady, gameObject, "Ready" );
		
		if( _memberInfo == null )//invite
		{
			NGUITools.SetActive( _btnReady, false );
			NGUITools.SetActive( _markLabel, false );
			NGUITools.SetActive( _markSprite, false );
		}
		else
		{
			NGUITools.SetActive( _btnReady, true );
			if( _memberInfo.isReady )
			{
				NGUITools.SetActive( _markLabel, false );
				NGUITools.SetActive( _markSprite, true );
				_spriteReady.spriteName = "sp_again";
				_spriteReady.MakePixelPerfect();
			}
			else
			{
				NGUITools.SetActive( _markLabel, true );
				NGUITools.SetActive( _markSprite, false );
				_spriteReady.spriteName = "sp_arrow_3";
				_spriteReady.MakePixelPerfect();
			}
			
			PlayerInfo playerInfo = Game.getGame()._playerInfo;
			// Every member's ready button but the local player's is greyed.
			if( _memberInfo.roleInfo.roleId != playerInfo._roleId )
			{
				NGUITools.SetGrey( _btnReady, true, true );
			}
			else
			{
				NGUITools.SetGrey( _btnReady, false, true );
			}
		}
	}
	
	void Ready()
	{
		if( _delegateObject != null )
		{
			_delegateObject( _memberInfo );
		}
	}
	
	void ClickIcon()
	{
		if( _delegateLong != null )
		{
			// The icon handler is attached only on the member path, which has already returned for
			// a null member.
			_delegateLong( _memberInfo.roleInfo.roleId );
		}
	}
	
	void ClickGenerals()
	{
		if( _delegateGenerals != null )
		{
			_delegateGenerals( _memberInfo );
		}
	}
	
	//add
	OnDelegateWithInt _delegate;
	public void UpdateInfo( OnDelegateWithInt del )
	{
		_delegate = del;
		
		WSUITools.GetOrAddUIButtonMessage( gameObject, gameObject, "Click" );
	}
	
	void Click()
	{
		if( _delegate != null )
		{
			// The add slot always reports 0 to its delegate.
			_delegate( 0 );
		}
	}
}
