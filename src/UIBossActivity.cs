/*
 * A closable panel: Close plays its scale tween backwards, then destroys the object after 0.2
 * seconds so the tween can run first.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UIBossActivity : MonoBehaviour {
	public GameObject _btnClose;
	public TweenScale _tween;

	private void Awake () {
		_btnClose.GetOrAddUIEventTrigger (this, "Close");
	}

	public void Close () {
		_tween.Play (false);
		StartCoroutine (CloseDelay ());
	}

	private IEnumerator CloseDelay () {
		yield return new WaitForSeconds (0.2f);
		PGResouceManage.Instance.DestroyRes(gameObject, 0f);
	}
}
