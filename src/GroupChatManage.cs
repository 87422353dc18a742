/*
 * Keeps at most one group chat dialog alive. A lazily created singleton builds the dialog from its
 * prefab on Open, parents it under the center anchor and remembers it in _chat. Further Open calls
 * do nothing until Close deletes the dialog and clears the reference.
 */
using UnityEngine;

public class GroupChatManage {

	private GameObject _chat;

	private GroupChatManage(){}

	private static GroupChatManage _instance = null;

	public static GroupChatManage Instance 
	{
		get{
			if(_instance == null)
			{
				_instance = new GroupChatManage();
			}
				return _instance;
		}
	}

	public void Open(){
		if(_chat == null) 
		{ 
			GameObject prefab = PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIGroupChatSimple"
			                                                             , ".prefab"
			                                                             , typeof(GameObject)
			                                                             , false
			                                                             ) as GameObject;
			
			GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject
			                                      , prefab
			                                      , null
			                                      , UIRootManage.UIType.UI_TYPE_DIALOG
			                                      , UIPageName.BulletScreen
			                                      );
			
			// The dialog survives scene loads, so it stays up until Close is called.
			UIRootManage.SetDontDestroyOnLoad(go);
			
			_chat = go;

		}
	}

	public void Close()
	{
		if(_chat != null) 
		{
			UIRootManage.DelChild(_chat);
			
			// Clearing the reference lets the next Open build a fresh dialog.
			_chat = null;
		}
	}
}
