/*
 * Table cell that shows one team for a boss: leader icon, team name and member count against the
 * boss's team limit. Clicking passes the team id to the given delegate.
 */
using UnityEngine;

public class UIBossCell : OWTableViewCell {
	public PGUITextureTools _textureIcon;
	public UILabel _labelName;
	public UILabel _labelMember;
	private OnDelegateWithInt _delegate;
	private ixteTro.GroupInfo _groupInfo;

	public void UpdateInfo (ixteTro.GroupInfo info, OnDelegateWithInt del) {
		_delegate = del;
		_groupInfo = info;

		// Stays 0 when no boss prototype exists, so the count reads like "3/0".
		int limit = 0;
		WSBossInfo wsinfo = Game.getGame()._wsBossInfoContainer.GetPrototype(info.boss.id);
		if (wsinfo != null) {
			limit = wsinfo._teamLimit;
		}

		string icon = Game.getGame().GetIconNameWithIconId(info.roleInfo.roleIcon);
		_textureIcon.InitTexture(string.Format ("/package_image_icon/{0}_2", icon));

		_labelName.text = info.name;
		_labelMember.text = Language.Get ("{0}/{1}", info.memberCount, limit);
		gameObject.GetOrAddUIButtonMessage (gameObject, "Click");
	}

	private void Click () {
		if (_delegate != null && _groupInfo != null) {
			_delegate(_groupInfo.id);
		}
	}
}
