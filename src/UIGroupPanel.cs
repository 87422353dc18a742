/*
 * Shows one boss group: the boss header, a table of member and empty slots, chat, and leader or
 * member buttons. Init sends a GROUP_CHECK request. Its reply fills _bossInfo, the captain id and
 * the member list, and later GROUP_MEMBER_UPDATE messages refresh the list. Replies arrive through
 * OnReceiveEvent only while the panel is enabled. The player's own row opens
 * UIGroupGeneralsFitter; the generals chosen there are kept in _generalsIds and sent with the
 * ready request, and a confirmed cancel-ready reopens the fitter. Close hides the bullet screen
 * and reports to the close delegate, while CloseNotCallback only removes the panel.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ixteTro;
using ProtoBuf;

public class UIGroupPanel : UIBase, OWTableViewDelegate
{
	public PGUITextureTools _texture;
	public UILabel _labelName;
	public UILabel _labelBossName;
	public UILabel _labelBossLimit;
	public OWTableView _tableView;
	public GameObject _btnStart;
	public GameObject _btnDisband;
	public GameObject _btnLeave;
	public UIGroupChat _chat;

	/// <summary>
	/// Null until the first successful GROUP_CHECK reply; the cells, Join and OpenFitter all read
	/// it.
	/// </summary>
	WSBossInfo _bossInfo;
	int _curGroupId;

	/// <summary>
	/// Members in display order: the captain first, then the rest by descending level.
	/// </summary>
	List<GroupMemberInfo> _infoList = new List<GroupMemberInfo>();
	long _captainRoleId;

	/// <summary>
	/// Called with 0 by Close; CloseNotCallback skips it.
	/// </summary>
	OnDelegateWithInt _delegate;

	void Awake()
	{
		// Shown when the panel is created and hidden in Close.
		PGBulletScreen.GetInstance().Show();
	}
	
	public void Close()
	{
		PGBulletScreen.GetInstance().Hide();
		if(_delegate != null)
		{
			_delegate(0);
		}
		CloseNotCallback();
	}
	
	public void CloseNotCallback()
	{
		base.Close();
		
		UIRootManage.DelChild(gameObject);
	}
	
	public void Init(int tag, OnDelegateWithInt closeDel, int groupId, OnDelegateWithInt closePanelDel)
	{
		InitBase(tag, closeDel);
		_curGroupId = groupId;
		_delegate = closePanelDel;
		WSUITools.GetOrAddUIButtonMessage(_btnStart, gameObject, "EnterFormat");
		WSUITools.GetOrAddUIButtonMessage(_btnDisband, gameObject, "Disband");
		WSUITools.GetOrAddUIButtonMessage(_btnLeave, gameObject, "Leave");
		_tableView.Init(this);
		// The chosen generals are reset, so readying needs a fresh pick in the fitter.
		_generalsIds.Clear();
		_chat.Init();
		
		SendRequestGroupCheck(groupId);
	}

	void UpdateMemberList(List<GroupMemberInfo> list, int groupId)
	{
		PlayerInfo info = Game.getGame()._playerInfo;
		// The member list is stored in the shared group state, and the action buttons appear, only
		// when the player belongs to the shown group. The leader sees start and disband; other
		// members see leave.
		if(info._group._groupId == groupId)
		{
			info._group.SetMemberList(list);
			NGUITools.SetActive(_btnLeave, !info._group.isMeLeader());
			NGUITools.SetActive(_btnStart, info._group.isMeLeader());
			NGUITools.SetActive(_btnDisband, info._group.isMeLeader());
		}
		else
		{
			NGUITools.SetActive(_btnLeave, false);
			NGUITools.SetActive(_btnStart, false);
			NGUITools.SetActive(_btnDisband, false);
		}

		_infoList.Clear();

		GroupMemberInfo captainInfo = null;
		for(int i = 0; i < list.Count; i ++)
		{
			GroupMemberInfo member = list[i];
			// The captain is found by the role id taken from the GROUP_CHECK reply.
			if(member.roleInfo.roleId == _captainRoleId)
			{
				captainInfo = member;
				break;
			}
		}
		if(captainInfo != null)
		{
			// Removes the captain from the caller's list itself, so the sort and copy below cover
			// only the other members.
			list.Remove(captainInfo);
			_infoList.Add(captainInfo);
		}

		// Example: other members at levels 30, 52 and 41 end up ordered as captain, 52, 41, 30.
		list.Sort(SortByMember);
		_infoList.AddRange(list.GetRange(0, list.Count));

		_tableView.UpdateTable();

		// Reset gets false when fewer than three cells exist and true otherwise.
		if(_tableView._cellList.Count < 3)
		{
			_tableView.Reset(false);
		}
		else
		{
			_tableView.Reset(true);
		}
	}

	int SortByMember(GroupMemberInfo a, GroupMemberInfo b)
	{
		// Compares b to a, which gives descending level order.
		return b.roleInfo.roleLevel.CompareTo(a.roleInfo.roleLevel);
	}

	void EnterFormat()
	{
		bool isFull = true;
		// The captain's row counts too; with no members the check passes.
		for(int i = 0; i < _infoList.Count; i ++)
		{
			GroupMemberInfo member = _infoList[i];
			if(!member.isReady)
			{
				isFull = false;
				break;
			}
		}
		if(!isFull)
		{
			WSMessageDlg.DoModal(Language.Get("还有人没准备好呢"), true);
			return;
		}
		SendRequestGroupEnterFormat();
	}

	void Disband()
	{
		string str = Language.Get("确认要解散队伍吗?");
		// The tag 666 makes MessageBoxCallback send the disband only for button 1 of this box.
		WSMessageBox.DoModal(MessageBoxCallback, 666, Language.Get("提示"), str, Language.Get("确定"), Language.Get("取消"));
	}

	void Kick(long roleId)
	{
		// Asks the server to remove the given member.
		Game.getGame().SendRequestGroupMemberResign(_curGroupId, roleId);
	}

	void AddFriend(long roleId)
	{
		Game.getGame().SendRequestContactsAdd(roleId);
	}

	void Leave()
	{
		// Passes 0 where Kick passes a member's role id.
		Game.getGame().SendRequestGroupMemberResign(_curGroupId, 0);
	}

	void Join()
	{
		PlayerInfo info = Game.getGame()._playerInfo;
		// If the player is already in this group, they are told so and nothing is sent.
		if(_curGroupId == info._group._groupId)
		{
			WSMessageDlg.DoModal(Language.Get("你已经加入队伍了"), true);
			return;
		}
		if(Game.getGame()._rpgDelegate != null)
		{
			// The strength check runs only when an RPG delegate exists and uses the boss's cost,
			// so _bossInfo must already be loaded.
			if(!Game.getGame()._rpgDelegate.CheckStrength(_bossInfo._strengthCost))
			{
				return;
			}
		}
		Game.getGame().SendRequestGroupMemberJoin(_curGroupId);
	}

	void Invite()
	{
		GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIInputPanel", ".prefab", typeof(GameObject));
		GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);
		UIInputPanel panel = go.GetComponent<UIInputPanel>();

		// The group name from GROUP_CHECK prefills the invite text, which UIInputPanel limits to
		// 20.
		string defaultStr = Language.Get("{0}", _groupName);
		panel.Init(Language.Get("发送邀请"), defaultStr, 20, CreateNameCallback);
	}

	string _groupName = string.Empty;
	void CreateNameCallback(string name)
	{
		PlayerInfo info = Game.getGame()._playerInfo;
		// No invite is sent without boss info in the shared group state.
		if(info._group._bossInfo == null)
		{
			return;
		}
		// Invites go to the society channel when the boss allows only same-society members, and to
		// the public channel otherwise; both carry a link holding the group id and the entered
		// text.
		if(info._group._bossInfo._sameSocietyOnly)
		{
			WSMessageDlg.DoModal(Language.Get("邀请已发送至军团频道"), true);
			string inviteMsg = string.Format("[url=group:{0}][u][DEAE2E]{1}[-][/u][/url]", _curGroupId, name);
			ChatManage.Instance.SendChat(ChatChannelType.Society, inviteMsg, PublicChatType.FunChat, true);
		}
		else
		{
			WSMessageDlg.DoModal(Language.Get("邀请已发送至公共频道"), true);
			string inviteMsg = string.Format("[url=group:{0}][u][DEAE2E]{1}[-][/u][/url]", _curGroupId, name);
			ChatManage.Instance.SendChat(ChatChannelType.Public, inviteMsg, PublicChatType.FunChat, true);
		}
	}

	void OnClickIconCallback(long roleId)
	{
		PlayerInfo info = Game.getGame()._playerInfo;
		// Role popups open only for members of this group and never for the player's own row.
		if(info._group._groupId != _curGroupId)
		{
			return;
		}
		if(roleId == info._roleId)
		{
			return;
		}
		GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIRolePopup", ".prefab", typeof(GameObject));
		GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);
		UIRolePopup panel = go.GetComponent<UIRolePopup>();
		// The popup greys its remove button unless the player leads; the first delegate adds a
		// friend and the second kicks.
		panel.SetDelegate(info._group.isMeLeader(), roleId, AddFriend, Kick);
	}
	
	void OnClickGeneralsCallback(object objc)
	{
		if(objc == null)
		{
			return;
		}
		GroupMemberInfo info = (GroupMemberInfo)objc;
		PlayerInfo player = Game.getGame()._playerInfo;
		// Only the player's own row reacts.
		if(info.roleInfo.roleId != player._roleId)
		{
			return;
		}
		// A ready player must cancel first; the CANCEL_READY success reply then opens the fitter,
		// so both branches lead there.
		if(info.isReady)
		{
			Game.getGame().SendRequestGroupMemberCancelReady();
		}
		else
		{
			OpenFitter();
		}
	}

	void OnClickReadyCallback(object objc)
	{
		if(objc == null)
		{
			return;
		}
		GroupMemberInfo info = (GroupMemberInfo)objc;
		PlayerInfo player = Game.getGame()._playerInfo;
		if(info.roleInfo.roleId != player._roleId)
		{
			return;
		}
		if(!info.isReady)
		{
			// Readying needs at least one general chosen in the fitter.
			if(_generalsIds.Count < 1)
			{
				WSMessageDlg.DoModal(Language.Get("请选择出战的武将"), true);
				return;
			}
			Game.getGame().SendRequestGroupMemberReady(_generalsIds);
		}
		else
		{
			Game.getGame().SendRequestGroupMemberCancelReady();
		}
	}

	void OnClickCellCallback(int n)
	{
		PlayerInfo info = Game.getGame()._playerInfo;
		// On an empty slot, the leader invites, other members do nothing, and a player outside
		// this group tries to join.
		if(_curGroupId == info._group._groupId)
		{
			if(info._group.isMeLeader())
			{
				Invite();
			}
		}
		else
		{
			Join();
		}
	}

	void OpenFitter()
	{
		GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIGroupGeneralsFitter", ".prefab", typeof(GameObject));
		GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);
		UIGroupGeneralsFitter panel = go.GetComponent<UIGroupGeneralsFitter>();
		// The fitter starts from the current choice and is capped by the boss's per-player card
		// limit.
		panel.Init(_generalsIds, _bossInfo._onePlayerCardLimit, FitterCallback);
	}

	List<long> _generalsIds = new List<long>();
	void FitterCallback(List<long> list)
	{
		_generalsIds.Clear();
		// Copies the fitter's list, then sends the ready request with it at once.
		_generalsIds.AddRange(list.GetRange(0, list.Count));
		Game.getGame().SendRequestGroupMemberReady(_generalsIds);
	}

	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		// No cells are built until boss info has arrived.
		if(_bossInfo == null)
		{
			return null;
		}

		// With a team limit of 4 and two members, indices 0 and 1 get member cells, 2 and 3 get
		// empty invite cells, and index 4 onward gets null.
		if(index < _bossInfo._teamLimit)
		{
			if(_infoList.Count > index)
			{
				GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIGroupCell", ".prefab", typeof(GameObject));
				GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, obj);
				UIGroupCell cell = go.GetComponent<UIGroupCell>();
				cell.UpdateInfo(_bossInfo, _captainRoleId, _infoList[index], OnClickIconCallback, OnClickGeneralsCallback, OnClickReadyCallback);
				return cell;
			}
			else
			{
				GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIGroupCell2", ".prefab", typeof(GameObject));
				GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, obj);
				UIGroupCell cell = go.GetComponent<UIGroupCell>();
				cell.UpdateInfo(OnClickCellCallback);
				return cell;
			}
		}
		return null;
	}

	public void SendRequestGroupCheck(int groupId)
	{
		GroupCheckRequest request = new GroupCheckRequest();
		request.id = groupId;
		Stream stream = new MemoryStream();
		Serializer.Serialize(stream, request);
		// Rewinds the stream after serialization so Send reads the message from its start; the two
		// requests below do the same.
		stream.Seek(0, SeekOrigin.Begin);
		Game.getGame().Send((int)CMD.GROUP_CHECK, stream);
	}

	public void SendRequestGroupDisband()
	{
		GroupDisbandRequest request = new GroupDisbandRequest();
		Stream stream = new MemoryStream();
		Serializer.Serialize(stream, request);
		stream.Seek(0, SeekOrigin.Begin);
		Game.getGame().Send((int)CMD.GROUP_DISBAND, stream);
	}

	public void SendRequestGroupEnterFormat()
	{
		GroupStartFormatRequest request = new GroupStartFormatRequest();
		Stream stream = new MemoryStream();
		Serializer.Serialize(stream, request);
		stream.Seek(0, SeekOrigin.Begin);
		Game.getGame().Send((int)CMD.GROUP_ENTER_FORMAT, stream);
	}

	public void OnEnable()
	{
		// Registration follows the enabled state, so a disabled panel ignores server messages.
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}

	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}

	public void OnReceiveEvent(int cmd, byte[] data)
	{
		switch((CMD)cmd)
		{
		case CMD.GROUP_CHECK:
		{
			GroupCheckResponse response = Serializer.Deserialize<GroupCheckResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.GROUP_CHECK, response, 1);
			// State 0 means success in every reply handled here.
			if(response.messageResponse.state == 0)
			{
				PlayerInfo info = Game.getGame()._playerInfo;
				_bossInfo = Game.getGame()._wsBossInfoContainer.GetPrototype(response.info.boss.id);
				info._group._bossInfo = _bossInfo;
				// The player leads when the group's role id is their own.
				if(response.info.roleInfo.roleId == info._roleId)
				{
					info._group.SetLeader(true);
				}
				else
				{
					info._group.SetLeader(false);
				}

				_groupName = response.info.name;
				_captainRoleId = response.info.roleInfo.roleId;

				_texture.InitTexture(_bossInfo._icon);
				_labelName.text = response.info.name;
				_labelBossName.text = _bossInfo._name;
				// Only bosses with a level limit show it.
				if(_bossInfo._levelLimit > 0)
				{
					_labelBossLimit.text = Language.Get("限制等级:{0}", _bossInfo._levelLimit);
				}
				else
				{
					_labelBossLimit.text = string.Empty;
				}
				// The group id from the reply decides whether the player is in the shown group.
				UpdateMemberList(response.members, response.info.id);
			}
			else
			{
				string str = Language.Get("队伍不存在!");
				// Tag 100 makes the box's callback close the panel.
				WSMessageBox.DoModal(MessageBoxCallback, 100, Language.Get("提示"), str, Language.Get("关闭"), null);
			}
			break;
		}
		case CMD.GROUP_MEMBER_UPDATE:
		{
			GroupMemberUpdateResponse response = Serializer.Deserialize<GroupMemberUpdateResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.GROUP_MEMBER_UPDATE, response, 1);
			// Updates carry no group id, so the current one is used.
			UpdateMemberList(response.members, _curGroupId);
			break;
		}
		case CMD.GROUP_DISBAND:
		{
			GroupDisbandResponse response = Serializer.Deserialize<GroupDisbandResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.GROUP_DISBAND, response, 1);
			if(response.messageResponse.state == 0)
			{
				
			}
			else
			{
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
			break;
		}
		case CMD.GROUP_MEMBER_RESIGN:
		{
			GroupResignResponse response = Serializer.Deserialize<GroupResignResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.GROUP_MEMBER_RESIGN, response, 1);
			if(response.messageResponse.state == 0)
			{
				
			}
			else
			{
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
			break;
		}
		case CMD.GROUP_MEMBER_READY:
		{
			GroupMemberReadyResponse response = Serializer.Deserialize<GroupMemberReadyResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.GROUP_MEMBER_READY, response, 1);
			if(response.messageResponse.state == 0)
			{
				
			}
			else
			{
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
			break;
		}
		case CMD.GROUP_MEMBER_CANCEL_READY:
		{
			GroupMemberCancelReadyResponse response = Serializer.Deserialize<GroupMemberCancelReadyResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.GROUP_MEMBER_CANCEL_READY, response, 1);
			if(response.messageResponse.state == 0)
			{
				// A confirmed cancel reopens the fitter so the player can pick generals again.
				OpenFitter();
			}
			else
			{
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
			break;
		}
		case CMD.CONTACTS_ADD:
		{
			AddFriendResponse response = Serializer.Deserialize<AddFriendResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CONTACTS_ADD, response, 1);
			if(response.messageResponse.state == 0)
			{
				WSMessageDlg.DoModal(Language.Get("好友请求已发送"), true);
			}
			else
			{
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
			break;
		}
		case CMD.GROUP_PLAYER_STATE:
		{
			GroupPlayerStateResponse response = Serializer.Deserialize<GroupPlayerStateResponse>(Game.BytesToStream(data));
			// When the reported group id is below 1, the panel closes and runs its close callback.
			if(response.groupId < 1)
			{
				Close();
			}
			break;
		}
		default:
			break;
		}
	}

	public void MessageBoxCallback(int userData, int btIndex)
	{
		// Both checks run independently: tag 100 closes on any button, and tag 666 disbands only
		// on button 1.
		if(userData == 100)
		{
			Close();
		}

		if(userData == 666 && btIndex == 1)
		{
			SendRequestGroupDisband();
		}
	}
}
