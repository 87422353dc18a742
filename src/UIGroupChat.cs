/*
 * Full group chat window with a table of group messages, an input for sending and a toggle for the
 * bullet screen, mirrored by a cover object. Start sets up the input and table and loads the
 * current group messages. While enabled, the window re-copies the whole group chat list on each
 * group chat notification and redraws. ConfigCellAtTable picks a separate prefab for system
 * messages and fills a channel cell for each row.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGroupChat : MonoBehaviour, OWTableViewDelegate 
{
	public OWTableView _tableView;
	public UIInput _input;
	public GameObject _btnClose;
	public GameObject _objCover;
	
	List<ChatManage.PGChatInfo> _infoList = new List<ChatManage.PGChatInfo>();
	
	public void Close()
	{
		GroupChatManage.Instance.Close();
	}
	
	public void Init()
	{

	}
	
	void Start()
	{
		_input.value = string.Empty;
		_input.defaultText = Language.Get("点击输入聊天内容");
		
		_tableView.Init( this );
		_tableView.UpdateTable();
		
		// Loads messages already in the group list, since the callback otherwise fires only on new
		// chat.
		OnChatCallback( ixteTro.ChatChannelType.Group );
		
		WSUITools.GetOrAddUIEventTrigger( _btnClose, this, "ClickBulletScreen" );
		SetCover();
	}
	
	void SetCover()
	{
		// The cover is hidden while the bullet screen is open and shown while it is closed.
		if( PGBulletScreen.GetInstance().IsOpen() )
		{
			_objCover.SetActive( false );
		}
		else
		{
			_objCover.SetActive( true );
		}
	}
	
	public void ClickBulletScreen()
	{
		if( PGBulletScreen.GetInstance().IsOpen() )
		{
			PGBulletScreen.GetInstance().SetOpen( false );
		}
		else
		{
			PGBulletScreen.GetInstance().SetOpen( true );
		}
		SetCover();
	}
	
	public void SendChat()
	{
		ChatManage.Instance.SendGroupChat( _input.value );
		// The input is cleared right after sending, whatever the outcome.
		_input.value = string.Empty;
	}
	
	//tableview
	public OWTableViewCell ConfigCellAtTable( OWTableView table, int index )
	{
		// Indexes beyond the message list yield no cell.
		if( index < _infoList.Count )
		{
			GameObject obj;
			ChatManage.PGChatInfo info = _infoList[index];
			if( info._chatType == ixteTro.PublicChatType.SystemChat )
			{
				obj = PGResouceManage.Instance.InstantiateRes(
					"/package_UI/Group/UIGroupChatCell2", ".prefab", typeof(GameObject), false ) as GameObject;
			}
			else
			{
				obj = PGResouceManage.Instance.InstantiateRes(
					"/package_UI/Group/UIGroupChatCell", ".prefab", typeof(GameObject), false ) as GameObject;
			}
			GameObject item = UIRootManage.AddChild( table._uiTable.gameObject, obj,
													null, UIRootManage.UIType.UI_TYPE_DEFAULT,
													UIPageName.None );
			UIChannelCell cell = item.GetComponent<UIChannelCell>();
			cell.UpdateInfoPublic( info, index, null );
			return cell;
		}
		return null;
	}
	
	private void CellClickCallback(int n)
	{
		if( n < _infoList.Count )
		{
			ChatManage.Instance.OpenRoleCard( _infoList[n]._sender );
		}
	}
	
	//event
	public void OnEnable()
	{
		ChatManage.Instance.AddNewChatDelegate( OnChatCallback );
	}
	
	public void OnDisable()
	{
		ChatManage.Instance.RemoveNewChatDelegate( OnChatCallback );
	}
	
	private void OnChatCallback( ixteTro.ChatChannelType type )
	{
		if( type == ixteTro.ChatChannelType.Group )
		{
			List<ChatManage.PGChatInfo> list = ChatManage.Instance.GroupChatList;
			_infoList.Clear();
			// Each group notification replaces the whole list rather than appending only the new
			// message.
			_infoList.AddRange( list.GetRange( 0, list.Count ) );
			_tableView.UpdateTable();
		}
	}
}
