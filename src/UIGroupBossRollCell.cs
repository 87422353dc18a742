/*
 * One roll entry in the post-battle roll panel, showing the item, a shrinking countdown bar, want
 * and give-up buttons and a table of members' choices. Init fills the item art, starts a
 * once-per-second timer for the bar and builds the table. The table then asks ConfigCellAtTable
 * for each row, and a result cell is created per entry in the roll's select list. The parent panel
 * forwards select pushes to UpdateSelect and roll results to NotifyRollResult, which stops the
 * timer and marks the winning row.
 */
using UnityEngine;
using ProtoBuf;

public class UIGroupBossRollCell : MonoBehaviour, OWTableViewDelegate
{
	public UISprite _bg;
	public UISprite _icon;
	public UISprite _frame;
	public UILabel _labelName;
	public UISprite _progressbar;
	public GameObject _btnClose;
	public GameObject _btnRoll;
	
	public OWTableView _table;
	int _countDown;
	int _startSeconds;
	
	PGGroupRollInfo _rollInfo;
	
	void Awake()
	{
		_table.Init( this );
		WSUITools.GetOrAddUIEventTrigger( _btnClose, this, "ClickGiveUp" );
		WSUITools.GetOrAddUIEventTrigger( _btnRoll, this, "ClickRoll" );
	}
	
	public void Init( int countDown, PGGroupRollInfo rollInfo )
	{
		_countDown = countDown;
		_rollInfo = rollInfo;
		DropItem item = Game.getGame().GetItemDisplayInfo( _rollInfo._itemId );
		if( item != null )
		{
			_bg.spriteName = item.background;
			_icon.spriteName = item.icon;
			_frame.spriteName = item.frame;
			_labelName.text = "[" + Global.GetColorByQuality( item._quality ) + "]" + item._baseItem._name + "[-]";
		}
		
		// The timer first fires after one second, so the direct call right after it draws the full
		// bar at once.
		InvokeRepeating( "UpdateTime", 1, 1 );
		UpdateTime();
		
		RefreshTable();
	}
	
	void UpdateTime()
	{
		// For a countdown of 10, successive ticks show 10/10, 9/10 down to 1/10, and the eleventh
		// shows 0 and cancels the timer. A countdown of zero or less goes straight to an empty
		// bar.
		if( _startSeconds < _countDown )
		{
			float s = _countDown - _startSeconds;
			float t = _countDown * 1.0f;
			
			_progressbar.fillAmount = s / t;
			_startSeconds ++;
		}
		else
		{
			_progressbar.fillAmount = 0;
			CancelInvoke( "UpdateTime" );
		}
	}
	
	public void RefreshTable()
	{
		_rollInfo.SortSelectList();
		_table.UpdateTable();
	}
	
	public void UpdateSelect( long roleId, int id, bool isWant )
	{
		// Only the local player's choice on this roll changes the buttons. Wanting hides give-up
		// and greys the roll button, while giving up hides the whole cell.
		if( roleId == Game.getGame()._playerInfo._roleId && id == _rollInfo._id )
		{
			if( isWant )
			{
				_btnClose.SetActive( false );
				NGUITools.SetGrey( _btnRoll, true, true );
			}
			else
			{
				gameObject.SetActive( false );
			}
		}
		
		// Any member's choice on this roll re-sorts and redraws the table.
		if( id == _rollInfo._id )
		{
			RefreshTable();
		}
	}
	
	//table
	public OWTableViewCell ConfigCellAtTable( OWTableView table, int index )
	{
		// Indexes beyond the select list yield no cell.
		if( index < _rollInfo._selectList.Count )
		{
			GameObject obj = PGResouceManage.Instance.InstantiateRes(
				"/package_UI/Group/UI_Group_Boss_Roll_Select_Cell", ".prefab", typeof(GameObject), false ) as GameObject; 
			GameObject item = UIRootManage.AddChild( _table._uiTable.gameObject, obj,
													null, UIRootManage.UIType.UI_TYPE_DEFAULT,
													UIPageName.None );
			UIGroupBossRollResultCell cell = item.GetComponent<UIGroupBossRollResultCell>();
			cell.Init( _rollInfo._selectList[index] );
			return cell;
		}
		return null;
	}
	
	//button
	public void ClickRoll()
	{
		// Only sends the request; the buttons change when the server's select push reaches
		// UpdateSelect.
		Game.getGame().SendGroupRoll( _rollInfo._id, true );
	}
	
	public void ClickGiveUp()
	{
		Game.getGame().SendGroupRoll( _rollInfo._id, false );
	}
	
	//notify
	public void NotifyRollResult( int rollId, long roleId )
	{
		if( _rollInfo == null || _rollInfo._id != rollId )
		{
			return ;
		}
		
		NotifyRollEnd();
		
		foreach( OWTableViewCell row in _table._cellList )
		{
			UIGroupBossRollResultCell cell = row.gameObject.GetComponent<UIGroupBossRollResultCell>();
			if( cell != null )
			{
				cell.NotifyRollResult( roleId );
			}
		}
	}
	
	private void NotifyRollEnd()
	{
		CancelInvoke( "UpdateTime" );
		_progressbar.fillAmount = 0;
	}
}
