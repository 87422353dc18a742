/*
 * Popup for another group member that passes the stored role id to one of two delegates and then
 * closes with a shrink animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UIRolePopup : MonoBehaviour
{
	public GameObject _btnRemove;
	
	long _roleId;
	OnDelegateWithLong _delegate1;
	OnDelegateWithLong _delegate2;

	public TweenScale _tweenScale;

	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		// Waits for the reverse tween to finish before destroying the popup.
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(gameObject, 0);
	}
	
	public void OnScaleAniFinished(Transform target)
	{
		
	}
	
	/// <summary>
	/// UIGroupPanel passes AddFriend as del1 and Kick as del2.
	/// </summary>
	public void SetDelegate(bool isCaptain, long roleId, OnDelegateWithLong del1, OnDelegateWithLong del2)
	{
		_roleId = roleId;
		_delegate1 = del1;
		_delegate2 = del2;

		// The remove button stays visible but greyed when the viewer is not the captain.
		NGUITools.SetGrey(_btnRemove, !isCaptain, true);
	}

	public void Event1()
	{
		if(_delegate1 != null)
		{
			_delegate1(_roleId);
		}
		Close();
	}

	public void Event2()
	{
		if(_delegate2 != null)
		{
			_delegate2(_roleId);
		}
		Close();
	}
}
