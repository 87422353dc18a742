/*
 * Shows one boss's prototype data, its drop rewards and the teams formed against it, and lets the
 * player create or join a team. UpdateInfo fills the labels and sends a GROUP_LIST request;
 * OnReceiveEvent, registered only while the object is enabled, stores the reply and rebuilds the
 * table. Creating a team runs the CreateGroup checks, then a name input panel, CreateNameCallback
 * and a GROUP_CREATE request, and a successful reply opens the new team's page. init must run
 * first so the create button and table are wired.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using ProtoBuf;

public class UIBossDetail : MonoBehaviour, OWTableViewDelegate {
	public OWTableView _tableView;
	public PGUITextureTools _texture;
	
	// Prototype
	private WSBossInfo _bossInfo;	//依据boss的id,用于设置表中数据.
	
	public UILabel _labelName;
	public UILabel _labelDes;
	public UILabel _labelLimit;
	public GameObject _btnCreateGroup;
	public List<UISquareItem> _rewards = new List<UISquareItem>();
	
	// Data
	private ixteTro.BossInfo _boss;	//表示你要挑战的是谁(key),填你要挑战的boss的id和uniqueid
	private List<ixteTro.GroupInfo> _infoList = new List<ixteTro.GroupInfo>();
	
	public void Close () {
		UIRootManage.DelChild (gameObject);
	}

	public void init () {
		WSUITools.GetOrAddUIButtonMessage (_btnCreateGroup, gameObject, "CreateGroup");
		_tableView.Init (this);
		_tableView.UpdateTable ();
	}

	public void UpdateInfo (ixteTro.BossInfo boss) {
		// _boss is stored before the prototype check, so when the prototype is missing it changes
		// while the labels and _bossInfo keep the previous boss.
		_boss = boss;

		WSBossInfo wsinfo = Game.getGame()._wsBossInfoContainer.GetPrototype(boss.id);	//依据boss的id,用于设置表中数据.
		if (wsinfo == null) {
			return;
		}
		_bossInfo = wsinfo;
		_texture.InitTexture(_bossInfo._icon);

		string name = _bossInfo._name;
		if (_bossInfo._levelLimit > 0) {
			// A level limit above 0 is appended in red after the name.
			name = string.Format ("{0} {1}", name, Global.Red (Language.Get ("限制等级:{0}", _bossInfo._levelLimit)));
		}
		_labelName.text = name;
		
		_labelLimit.text = string.Empty;
		_labelDes.text = _bossInfo._bossInfo;

		SetDropList (_bossInfo._displayDropIds);

		SendRequestGroupList (boss);
	}

	/// <summary>
	/// Flattens the base items of every known drop id, in order, and fills the reward slots one
	/// item each, hiding any extra slots. Two drops with 3 and 2 items across 4 slots show the
	/// first 4 items; across 6 slots, 5 show and 1 is hidden.
	/// </summary>
	private void SetDropList (List<int> dropIds) {
		List<DropItem> list = new List<DropItem> ();
		WSDropInfoContainer dropContainer = Game.getGame()._wsDropInfoContainer;
		foreach (int id in dropIds) {
			WSDropInfo dropInfo = dropContainer.GetPrototype (id);
			if (dropInfo == null) {
				continue;
			}

			foreach (DropItem dp in dropInfo._baseItemList) {
				list.Add (dp);
			}
		}

		for (int i = 0; i < _rewards.Count; i++) {
			UISquareItem ui = _rewards[i];
			if (i < list.Count) {
				NGUITools.SetActive(ui.gameObject, true);
				ui.UpdateInfo (list[i], i, null);
				ui._name.text = string.Empty;
			}
			else {
				NGUITools.SetActive(ui.gameObject, false);
			}
		}
	}

	// 请求创建队伍
	private void CreateGroup () {
		// With no boss shown yet there is no team to create.
		if (_bossInfo == null) {
			return;
		}
		PlayerInfo info = Game.getGame()._playerInfo;
		// A team id above 0 means the player already belongs to a team.
		if (info._group._groupId > 0) {
			WSMessageDlg.DoModal(Language.Get("你已经在队伍中了..."), true);
			return;
		}
		// Society-only bosses require a society id of at least 1.
		if (_bossInfo._sameSocietyOnly && info._societyInfo._baseInfo._id < 1) {
			WSMessageDlg.DoModal (Language.Get("必须是军团成员才可以创建队伍"), true);
			return;
		}
		
		if (Game.getGame()._rpgDelegate != null) {
			// A failed strength check stops here without a message from this class.
			if (!Game.getGame()._rpgDelegate.CheckStrength(_bossInfo._strengthCost)){
				return;
			}
		}
		
		GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIInputPanel", ".prefab", typeof(GameObject), false);
		GameObject go = UIRootManage.AddChild (UIRootManage.Instance._anchorCenter.gameObject, prefab);
		UIInputPanel panel = go.GetComponent<UIInputPanel> ();
		// The default team name is the boss name and level.
		panel.Init (Language.Get ("队伍名称"), Language.Get ("{0} {1}级", _bossInfo._name, _bossInfo._level), 20, CreateNameCallback);
	}

	// 输入队伍名称回调
	private void CreateNameCallback (string name) {
		SendRequestGroupCreate (name, _boss);
	}

	public OWTableViewCell ConfigCellAtTable (OWTableView table, int index) {
		// Builds one cell per listed team; other indexes get null.
		if (index < _infoList.Count) {
			GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIBossCell", ".prefab", typeof(GameObject), false);
			GameObject go = UIRootManage.AddChild (table._uiTable.gameObject, prefab);
			UIBossCell cell = go.GetComponent<UIBossCell> ();
			cell.UpdateInfo (_infoList[index], OpenGroupPanel);
			return cell;
		}
		return null;
	}

	/// <summary>
	/// Looks up the team in the last received list to check the battle and society rules before
	/// opening its page. A groupId not in the list, such as a team just created from the
	/// GROUP_CREATE reply, skips the checks and opens directly.
	/// </summary>
	private void OpenGroupPanel (int groupId) {
		ixteTro.GroupInfo gp = null;
		for (int i = 0; i < _infoList.Count; i++) {
			ixteTro.GroupInfo obj = _infoList[i];
			if (obj.id == groupId) {
				gp = obj;
				break;
			}
		}
		if (gp != null) {
			if (gp.isInBattle) {
				WSMessageDlg.DoModal(Language.Get("队伍已开始战斗"), true);
				return;
			}
			if (_bossInfo == null) {
				return;
			}
			PlayerInfo info = Game.getGame()._playerInfo;
			if (_bossInfo._sameSocietyOnly) {
				if (info._societyInfo._baseInfo._id < 1) {
					WSMessageDlg.DoModal(Language.Get("必须是军团成员才可以参见"), true);
					return;
				}
				// Teams for society-only bosses must share the player's society id.
				if (info._societyInfo._baseInfo._id != gp.roleInfo.sociatyId) {
					WSMessageDlg.DoModal(Language.Get("请加入本军团的队伍"), true);
					return;
				}
			}
		}

		if (Game.getGame()._rpgDelegate != null) {
			// Closing the team page calls CloseGroupPanelCallback, which refreshes this list.
			Game.getGame()._rpgDelegate.OpenPage (UIPageName.Group, groupId, CloseGroupPanelCallback, null);
		}
	}

	private void CloseGroupPanelCallback (int n) {
		SendRequestGroupList (_boss);
	}

	// 进入副本请求列表
	public void SendRequestGroupList (ixteTro.BossInfo info) {
		ixteTro.GroupListRequest request = new ixteTro.GroupListRequest ();
		request.boss = info;
		// The request is serialized with protobuf-net, then rewound to position 0 so Send reads it
		// from the start.
		Stream stream = new MemoryStream();
		Serializer.Serialize<ixteTro.GroupListRequest>(stream, request);
		stream.Seek (0, SeekOrigin.Begin);
		// Requests the team list; the reply arrives in OnReceiveEvent as GROUP_LIST.
		Game.getGame().Send ((int)CMD.GROUP_LIST, stream, true);
		return;
	}

	// 请求创建队伍
	public void SendRequestGroupCreate (string name, ixteTro.BossInfo info) {
		ixteTro.GroupCreateRequest request = new ixteTro.GroupCreateRequest ();
		request.boss = info;
		request.name = name;
		Stream stream = new MemoryStream();
		Serializer.Serialize<ixteTro.GroupCreateRequest>(stream, request);
		stream.Seek (0, SeekOrigin.Begin);
		// Requests team creation; the reply arrives as GROUP_CREATE.
		Game.getGame().Send ((int)CMD.GROUP_CREATE, stream, true);
		return;
	}

	public void OnEnable () {
		// Replies that arrive while the panel is disabled are not handled here.
		Game.getGame ().AddReceiveDelegate (OnReceiveEvent);
	}
	
	public void OnDisable () {
		Game.getGame ().RemoveReceiveDelegate (OnReceiveEvent);
	}

	public void OnReceiveEvent (int cmd, byte[] data) {
		switch ((CMD)cmd) {
		case CMD.GROUP_CREATE:
			ixteTro.GroupCreateResponse gcr = Serializer.Deserialize<ixteTro.GroupCreateResponse>(Game.BytesToStream(data));
			Game.DebugPort (CMD.GROUP_CREATE, gcr);
			// A state of 0 means success; any other state shows the server's message.
			if (gcr.messageResponse.state == 0) {
				OpenGroupPanel (gcr.info.id);
			}
			else {
				WSMessageDlg.DoModal (gcr.messageResponse.msg, true);
			}
			break;
		case CMD.GROUP_LIST:
			ixteTro.GroupListResponse glr = Serializer.Deserialize<ixteTro.GroupListResponse>(Game.BytesToStream(data));
			Game.DebugPort (CMD.GROUP_LIST, glr);
			if (glr.messageResponse.state == 0) {
				// The stored list is replaced as a whole, then the table is rebuilt from it.
				_infoList.Clear ();
				_infoList.AddRange (glr.groupList.GetRange (0, glr.groupList.Count));
				_tableView.UpdateTable ();
			}
			else {
				WSMessageDlg.DoModal (glr.messageResponse.msg, true);
			}
			break;
		default:
			break;
		}
	}
}
