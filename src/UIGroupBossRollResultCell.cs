/*
 * A row in a roll table showing one member's choice: the roll value when they wanted the item,
 * otherwise a grey give-up text. It also shows the member's name, VIP level and icon, looked up
 * from the group. NotifyRollResult later swaps the background to mark whether this row's member
 * won.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using ProtoBuf;

public class UIGroupBossRollResultCell : OWTableViewCell 
{
	public UITexture _icon;
	public UILabel _labelVip;
	public UILabel _labelName;
	public UILabel _labelChoose;
	public UISprite _bg;
	
	PGGroupRollSelectInfo _selectInfo;
	
	public void Init( PGGroupRollSelectInfo selectInfo )
	{
		_selectInfo = selectInfo;
		
		if( selectInfo._isWant )
		{
			_labelChoose.text = Global.Green( Language.Get("需求") ) 
				+ Global.White( Language.Get("{0}点", selectInfo._rollNumber) );
		}
		else
		{
			_labelChoose.text = "[AFAFAF]" +
				Language.Get("放弃") + "[-]";
		}
		
		PGGroup group = Game.getGame()._playerInfo._group;
		RoleCardInfo info = group.GetMemberInfo( selectInfo._roleId );
		// If the member is not in the group, name, VIP level and icon stay unchanged.
		if( info == null )
		{
			return ;
		}

		_labelName.text = info.roleName;
		_labelVip.text = info.vipLevel.ToString();
		
		// Unity cannot start a coroutine on an inactive object, so the icon is loaded only when
		// the cell is active in the hierarchy.
		if( gameObject.activeInHierarchy )
		{
			string iconName = Game.getGame().GetIconNameWithIconId( info.roleIcon );
			StartCoroutine( LoadTexture( "/package_image_icon/" + iconName + "_2" ) );
		}
	}
	
	IEnumerator LoadTexture( string path )
	{
		PGResultObject refRes = new PGResultObject();
		yield return StartCoroutine( PGResouceManage.Instance.InstantiateRes( refRes, path, ".png",
							typeof(Texture2D), true ) );
		// The texture is assigned only when both the icon widget and the loaded object are
		// present.
		if( _icon != null && refRes.Obj != null )
		{
			_icon.mainTexture = refRes.Obj as Texture2D;
		}
	}
	
	public void NotifyRollResult( long winRoleId )
	{
		if( _selectInfo != null && _selectInfo._roleId == winRoleId )
		{
			_bg.spriteName = "bg_boss1";
		}
		else
		{
			_bg.spriteName = "sp_zhuanpanpaihang";
		}
	}

}
