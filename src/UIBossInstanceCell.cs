/*
 * A table cell that shows one boss stage's name and boss level and forwards clicks to a delegate
 * supplied by the caller. The stage overload of UpdateInfo stores the boss id and delegate and
 * hooks the click handler. Only when a boss prototype is found does it reset the background to the
 * unselected sprite and fill the labels.
 */
using UnityEngine;

public class UIBossInstanceCell : OWTableViewCell
{
	public UISprite _background;
	public UILabel _labelName;
	public UILabel _labelLevel;
	
	private OnDelegateWithObject _delegate;
	public void UpdateInfo( WSGroupStage info, OnDelegateWithObject del )
	{
		_bossId = info._bossId;
		_delegate = del;
		
		WSUITools.GetOrAddUIButtonMessage( gameObject, gameObject, "Click" );
		
		WSBossInfo bossInfo = Game.getGame()._wsBossInfoContainer.GetPrototype( info._bossId );
		// With no prototype for the id, labels and background keep their previous values, though
		// the id, delegate and click hook are already set.
		if( bossInfo == null )
		{
			return ;
		}
		SetSelected( false );
		_labelName.text = info._name;
		_labelLevel.text = Language.Get( "{0}级", bossInfo._level );
	}
	
	public int _bossId;
	
	public void UpdateInfo( WSGroupInstance info )
	{
		_labelName.text = info._name;
	}
	
	public void Click()
	{
		if( _delegate != null )
		{
			// Passes the cell's own GameObject so the receiver can tell which row was clicked.
			_delegate( gameObject );
		}
	}
	
	public void SetSelected( bool b )
	{
		if( b )
		{
			if( _background != null )
			{
				_background.spriteName = "bg_boss1";
			}
		}
		else
		{
			if( _background != null )
			{
				_background.spriteName = "bg_boss2";
			}
		}
	}
}
