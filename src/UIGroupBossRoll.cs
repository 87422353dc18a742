/*
 * Displays the item rolls after a group boss battle, one cell per roll entry, and reacts to the
 * server's roll messages. Init chooses a start offset from the roll count to centre the row,
 * reuses the template cell for the first entry and clones it for the rest. While the panel is
 * enabled, network commands drive it. A failed select shows an error dialog, and a select push
 * updates the roll data and every cell. An item end tips the local winner and marks results in the
 * cells, and a battle end reveals the continue button and closes the bullet screen and group chat.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ixteTro;

public class UIGroupBossRoll : MonoBehaviour 
{
	public UIGroupBossRollCell _originalCell;
	public GameObject _btnContinue;
	public float _cellSpace = 349;//120 * 2 + 109
	
	List<UIGroupBossRollCell> _cellList = new List<UIGroupBossRollCell>();
	OnDelegateWithNoArgs _closeDel;
	
	void Awake()
	{
		WSUITools.GetOrAddUIEventTrigger( _btnContinue, this, "Close" );
		// The continue button stays hidden until the GROUP_BATTLE_END command arrives.
		_btnContinue.SetActive( false );
	}
	
	public void Init( OnDelegateWithNoArgs closeDel )
	{
		_closeDel = closeDel;
		
		PGGroupBattleInfo groupBattleInfo = Game.getGame()._playerInfo._group._groupBattleInfo;
		float posX = 0;

		int count = groupBattleInfo._rollList.Count;
		// With the default spacing of 349, three cells sit at -349, 0 and 349, two at -174.5 and
		// 174.5, and one at 0. Counts above three also start at 0 and extend only to the right.
		if( count == 3 )
		{
			posX = - _cellSpace;
		}
		else if( count == 2 )
		{
			posX = -_cellSpace / 2;
		}
		else
		{
			posX = 0;
		}
		
		// Clearing only resets which cells receive later updates; it destroys no GameObjects.
		_cellList.Clear();
		for( int i = 0; i < groupBattleInfo._rollList.Count; i++ )
		{
			UIGroupBossRollCell cell;
			if( i == 0 )
			{
				_originalCell.gameObject.transform.localPosition = new Vector3( posX, 0, 0 );
				cell = _originalCell;
			}
			else
			{
				GameObject item = Instantiate( _originalCell.gameObject ) as GameObject;
				item.transform.parent = _originalCell.gameObject.transform.parent;
				item.transform.localPosition = new Vector3( posX + i * _cellSpace, 0, 0 );
				item.transform.localScale = Vector3.one;
				cell = item.GetComponent<UIGroupBossRollCell>();
			}
			// Every cell gets the same countdown from the battle info.
			cell.Init( groupBattleInfo._rollCountDown, groupBattleInfo._rollList[i] );
			_cellList.Add( cell );
		}
	}
	
	public void Close()
	{
		if( _closeDel != null )
		{
			_closeDel();
		}
		// The close callback runs before the panel is removed from the UI root.
		UIRootManage.DelChild( gameObject );
	}
	
	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate( OnReceiveEvent );
	}

	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate( OnReceiveEvent );
	}
	
	public void OnReceiveEvent( int cmd, byte[] data )
	{
		switch( (CMD)cmd )
		{
		case CMD.GROUP_BATTLE_ITEM_SELECT :
			GroupBattleItemSelectResponse resp = Serializer.Deserialize<GroupBattleItemSelectResponse>( Game.BytesToStream(data) );
			Game.DebugPort( CMD.GROUP_BATTLE_ITEM_SELECT, resp, 1 );
			if( resp.messageResponse.state != 0 )
			{
				WSMessageDlg.DoModal( resp.messageResponse.msg, true );
			}
			break;
		case CMD.GROUP_BATTLE_ITEM_SELECT_PUSH :
			GroupBattleItemSelectResultResponse selectResult = Serializer.Deserialize<GroupBattleItemSelectResultResponse>( Game.BytesToStream(data) );
			Game.DebugPort( CMD.GROUP_BATTLE_ITEM_SELECT_PUSH, selectResult, 1 );
			
			PGGroup group = Game.getGame()._playerInfo._group;
			PGGroupRollInfo rollInfo = group._groupBattleInfo.FindRollInfo( selectResult.id );
			// The roll record is updated first; each cell then filters by roll id and redraws its
			// table from its roll info.
			rollInfo.AddSelect( selectResult.roleId, selectResult.isWant, selectResult.rollNumber );
			
			foreach( UIGroupBossRollCell cell in _cellList )
			{
				cell.UpdateSelect( selectResult.roleId, selectResult.id, selectResult.isWant );
			}
			break;
		case CMD.GROUP_BATTLE_ITEM_END :
			GroupBattleItemEndResponse itemEnd = Serializer.Deserialize<GroupBattleItemEndResponse>( Game.BytesToStream(data) );
			Game.DebugPort( CMD.GROUP_BATTLE_ITEM_END, itemEnd, 1 );
			//item notify
			if( itemEnd.roleId == Game.getGame()._playerInfo._roleId )
			{
				// Only a roll won by the local player queues a tip.
				PGGroupRollTip.GetInstance().Show( itemEnd );
			}
			//table notify
			foreach( UIGroupBossRollCell cell in _cellList )
			{
				cell.NotifyRollResult( itemEnd.id, itemEnd.roleId );
			}
			
			break;
		case CMD.GROUP_BATTLE_END :
			GroupBattleEndResponse battleEnd = Serializer.Deserialize<GroupBattleEndResponse>( Game.BytesToStream(data) );
			Game.DebugPort( CMD.GROUP_BATTLE_END, battleEnd, 1 );
			
			// The continue button is the only way to reach Close from this panel.
			_btnContinue.SetActive( true );
			PGBulletScreen.GetInstance().Hide();
			GroupChatManage.Instance.Close();
			break;
		}
	}
}
