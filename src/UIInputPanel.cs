/*
 * Text entry popup. Init sets the title, the prefilled text, the length limit and the result
 * delegate. Sure checks the text before handing it back, then closes with a shrink animation.
 */
using System.Collections;
using UnityEngine;
using ixteTro;
using ProtoBuf;

public class UIInputPanel : MonoBehaviour
{
	public UIInput _input;
	public UILabel _labelTitle;
	public GameObject _btnCancel;
	public GameObject _btnSure;

	public TweenScale _tweenScale;

	int _lengthLimit = 20;

	OnDelegateWithStr _delegate;

	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}

	/// <summary>
	/// Plays the scale tween backwards, waits 0.3 seconds for it to finish, then destroys the
	/// panel.
	/// </summary>
	IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(gameObject, 0);
	}

	public void OnScaleAniFinished(Transform target)
	{

	}

	public void Init(string title, string defaultString, int lengthLimit, OnDelegateWithStr del)
	{
		_labelTitle.text = title;
		_input.defaultText = Language.Get("点击输入");
		_input.value = defaultString;
		_lengthLimit = lengthLimit;
		_delegate = del;
		WSUITools.GetOrAddUIButtonMessage(_btnCancel, gameObject, "Close");
		WSUITools.GetOrAddUIButtonMessage(_btnSure, gameObject, "Sure");
	}

	void Sure()
	{
		// The analytics step is recorded on every press, even when the checks then fail.
		StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstEditNickName);
		if(_input.value.Length < 1)
		{
			WSMessageDlg.DoModal(Language.Get("请输入文字"), true);
			return;
		}
		// Length is measured by Global.CalculateStringLength, not by string length, and compared
		// with the limit from Init.
		int realCharCount = Global.CalculateStringLength(_input.value);
		if(realCharCount > _lengthLimit)
		{
			WSMessageDlg.DoModal(Language.Get("超过限制长度:{0}", _lengthLimit), true);
			return;
		}
		if(_delegate != null)
		{
			// The delegate runs before the closing animation starts.
			_delegate(_input.value);
		}
		Close();
	}
}
