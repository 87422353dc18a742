/*
 * Compact group chat bar with a send button and a bullet screen toggle. Awake clears the input,
 * wires both buttons and sets the cover, which is hidden while the bullet screen is open. SendChat
 * passes the input text to the chat manager and clears the field.
 */
using UnityEngine;

public class UIGroupChatSimple : MonoBehaviour 
{
	public GameObject _btnSubmit;
	public GameObject _btnClose;
	public GameObject _objCover;
	
	public UIInput _input;
	
	void Awake()
	{
		_input.value = string.Empty;
		_input.defaultText = Language.Get("点击输入聊天内容");
		
		WSUITools.GetOrAddUIEventTrigger( _btnSubmit, this, "SendChat" );
		WSUITools.GetOrAddUIEventTrigger( _btnClose, this, "ClickBulletScreen" );
		SetCover();
	}
	
	void SetCover()
	{
		if( PGBulletScreen.GetInstance().IsOpen() )
		{
			_objCover.SetActive( false );
		}
		else
		{
			_objCover.SetActive( true );
		}
	}
	
	public void SendChat()
	{
		ChatManage.Instance.SendGroupChat( _input.value );
		_input.value = string.Empty;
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
		// The cover is refreshed after each toggle so it matches the new bullet screen state.
		SetCover();
	}
}
