/*
 * Shows one fortune wheel ranking row: rank badge or number, player name, points and the first
 * item of the row's reward drop.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFortuneWheelRankCell : OWTableViewCell {
	public UISprite _spriteRank;
	public UILabel _labelRank;
	public UILabel _labelName;
	public UILabel _labelPoint;
	public UISquareItem _square;

	public void SetView (ixteTro.FortuneWheelRankInfo info) {
		SetRank (info.order);
		_labelName.text = info.roleInfo.roleName;
		_labelPoint.text = info.point.ToString ();

		List<DropItem> list = Game.getGame().GetItemSharedListByDropId(info.dropId);		
		// With no drop items the reward square is hidden; otherwise only the first item is shown,
		// labelled with its name and count.
		if (list.Count > 0) {
			NGUITools.SetActive(_square.gameObject, true);
			DropItem dp = list[0];
			_square._background.atlas = dp._atlas;
			_square._icon.atlas = dp._atlas;
			_square._frame.atlas = dp._atlas;
			_square._background.spriteName = dp.background;
			_square._icon.spriteName = dp.icon;
			_square._frame.spriteName = dp.frame;
			_square._name.text = Language.Get("{0}x{1}", dp._baseItem._name, dp.count);
		}
		else {
			NGUITools.SetActive(_square.gameObject, false);
		}
	}

	/// <summary>
	/// Ranks 1 to 3 show a badge sprite with an empty label; any other rank, such as 5 or 0, hides
	/// the sprite and prints the number.
	/// </summary>
	public void SetRank (int rank) {
		_spriteRank.enabled = false;
		_labelRank.text = string.Empty;
		if (rank == 1) {
			_spriteRank.enabled = true;
			_spriteRank.spriteName = "sp_kuang1st";
		}
		else if (rank == 2) {
			_spriteRank.enabled = true;
			_spriteRank.spriteName = "sp_kuang2nd";
		}
		else if (rank == 3) {
			_spriteRank.enabled = true;
			_spriteRank.spriteName = "sp_kuang3rd";
		}
		else {
			_labelRank.text = rank.ToString ();
		}
	}
}
