/*
 * A boss panel that initialises its base with a tag and close callback, then fills its boss detail
 * view; Close also removes the panel from the UI root.
 */
using UnityEngine;

public class UIBossPanel : UIBase
{ 
	public UIBossDetail _bossDetail;
	
	public void Close()
	{
		base.Close();
		
		UIRootManage.DelChild( gameObject );
	}
	
	public void Init( int tag, OnDelegateWithInt closeDel, ixteTro.BossInfo boss )
	{
		InitBase( tag, closeDel );
		_bossDetail.init();
		_bossDetail.UpdateInfo( boss );
	}
}
