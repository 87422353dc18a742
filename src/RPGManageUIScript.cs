/*
 * Drives the main-scene HUD. Its buttons open pages through the RPGManage passed to SetRpgManage,
 * and most handlers first drop any non-forced guide hint. When a matching tutorial step is
 * current, a handler also moves the guide overlay onto the pressed button. Init records the home
 * positions of the time-limited activity and reward buttons, which SetOneGameObjectState then
 * hands out as slots so that visible buttons pack toward the front. Two slide-out function panels
 * and the reward list share open flags, and opening one closes the others; lock icons follow the
 * player level against per-feature open levels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RPGManageUIScript : MonoBehaviour
{

	/// <summary>
	/// Mirrors whether the HUD object is active; Show compares against it, so repeated calls with
	/// the same value do nothing.
	/// </summary>
	private bool _isShow = true;
	/// <summary>
	/// Public for other scripts but kept out of serialization; true means the main function panel
	/// sits at _tweenFun.to, false at _tweenFun.from.
	/// </summary>
	[System.NonSerialized]
	public bool _funShow = true;
	public GameObject 		_activitySocietyBuff;
	public UIActivityOnline _activityOnline;
	public UILabel 			_labelMission;
	public UILabel 			_labelCity;
	public GameObject 		_objHead;
	public PGRpgBtn _btnMail;
	public GameObject 		_btnMainMission;
	public GameObject 		_btnBranchMission;
	public GameObject 		_btnArmy;
	public GameObject 		_btnDraw;
	public GameObject 		_btnStage;
	public PGRpgBtn 		_btnTech;
	public PGRpgBtn			_btnFamous;
	public GameObject 		_btnAllCards;
	public GameObject 		_btnFriend;
	public GameObject 		_btnSign;
	public GameObject		_btnActivityGift;
	public GameObject 		_btnActivityVipGift;
	public PGRpgBtn _btnSociety;
	public UIRpgFirstCharge _firstCharge;
	public PGRpgBtn 		_btnJade;
	public GameObject		_npcGuideUI;
	public UILabel			_npcGuideLadel;
	public TweenPosition	_tweenFun;
	public TweenPosition 	_tweenFunOther;
	/// <summary>
	/// Open state of the secondary panel; FunOther flips it and plays _tweenFunOther forward when
	/// true and in reverse when false.
	/// </summary>
	public bool 			_funOtherShow = false;
	public UIRpgAutoRouting _autoRoutingUI;
	public YSJoystick       _joystick;
	/// <summary>
	/// Button under the guide fly-in animation. It is set by StartGuideAnimBottom or
	/// StartGuideAnimLeft and cleared by GuideAnimFinish, which lets EndAnimIfError tell a finished
	/// chain from one that never ended.
	/// </summary>
	private GameObject 		_curGuideAnimObj;
	public GameObject       _btnFunBattle;
	public GameObject       _btnFunOther;
	public GameObject		_btnFun;
	public GameObject 		_btnActivity;
	public GameObject       _btnGift;
	public GameObject       _btnVipGift;
	public GameObject       _btnSeven;
	public GameObject 		_btnTmpSkyladder;
	public GameObject       _btnPyramid;
	public GameObject       _btnFacebook;
	public GameObject       _btnRating;
	public UILabel			_labelRating;
	public GameObject       _btnReward;
	public GameObject       _RewardBtnList;
	/// <summary>
	/// Changed only by ClickBtnReward and defaults to false, so the first Init starts with the
	/// reward list hidden.
	/// </summary>
	private bool            _isRewardBtnListOpen;
	RPGManage 				_RPGManageDelegate;
	public GameObject		_btnGroup;
	#region 按钮容器
	/// <summary>
	/// A fixed layout slot: pos is a local position captured in Init, and btn is the button
	/// currently parked there, or null when the slot is free.
	/// </summary>
	class BtnPos
	{
		public GameObject btn = null;
		public Vector3 pos = Vector3.zero;
		
		public BtnPos(GameObject obj,Vector3 p)
		{
			btn = obj;
			pos = p;
		}
	}
	/// <summary>
	/// Slot order matters: SetOneGameObjectState fills the first free slot and shifts buttons
	/// toward lower indices, so index 0 is the front position.
	/// </summary>
	List<BtnPos> _activityBtnPosInfo = new List<BtnPos>(); 
	List<BtnPos> _rewardBtnPosInfo = new List<BtnPos>(); 
	#endregion
	public bool IsShowing
	{
		get{return _isShow;}
	}
	public void SetRpgManage(RPGManage rpg)
	{
		_RPGManageDelegate = rpg;
	}
	/// <summary>
	/// Clearing the slot lists first keeps repeated calls from appending duplicate slots. Slots
	/// start empty and take the editor positions of the seven-day, online and sky-ladder buttons,
	/// then the VIP-gift and gift buttons. Those positions become the fixed layout, whichever
	/// buttons later show.
	/// </summary>
	public void Init()
	{
		_isShow = true;
		_funShow = true;
		_funOtherShow = false;
		// NGUI invokes these callbacks by method name on eventReceiver, so FunFinish and
		// FunOtherFinish must keep exactly these names.
		_tweenFunOther.callWhenFinished = "FunOtherFinish";
		_tweenFunOther.eventReceiver = this.gameObject;
		_tweenFun.callWhenFinished = "FunFinish";
		_tweenFun.eventReceiver = this.gameObject;
		ShowAutoRouting(false);
		_npcGuideUI.SetActive(false);

		_activityBtnPosInfo.Clear();
		_activityBtnPosInfo.Add(new BtnPos(null,_btnSeven.transform.localPosition));
		_activityBtnPosInfo.Add(new BtnPos(null,_activityOnline.transform.localPosition));
		_activityBtnPosInfo.Add(new BtnPos(null,_btnTmpSkyladder.transform.localPosition));

		_rewardBtnPosInfo.Clear ();
        _rewardBtnPosInfo.Add(new BtnPos(null, _btnVipGift.transform.localPosition));
		_rewardBtnPosInfo.Add(new BtnPos(null, _btnGift.transform.localPosition));


		SetRewardBtnListDisplay(_isRewardBtnListOpen);

		// The external-page button shows only for two specific channels; the rating button and its
		// label likewise depend on a set of four channels.
		NGUITools.SetActive(_btnFacebook,(Global.Channel == ChannelType.Channel_ralviLor_iOS || Global.Channel == ChannelType.Android_Ralvilor));

		if (Global.Channel == ChannelType.Channel_MIRALIO_iOS ||
            Global.Channel == ChannelType.Android_Miralio     ||
            Global.Channel == ChannelType.Android_Miralio_Heros ||
            Global.Channel == ChannelType.Channel_MIRALIO_Heros_iOS)
		{
			_btnRating.SetActive(true);
			_labelRating.text = VTCSDK._ratingTitle;
		}
		else
		{
			_btnRating.SetActive(false);
		}

		UpdateFirstCharge();
	}
	
	/// <summary>
	/// Hiding snaps the secondary panel back and closes the reward list, so the HUD reopens closed.
	/// Showing refreshes lock icons and the first-charge entry, which may have changed while
	/// hidden.
	/// </summary>
	public void Show(bool isShow)
	{
		if (isShow == _isShow)
			return;
		_isShow = isShow;
		NGUITools.SetActive(this.gameObject,_isShow);
		if(_isShow)
		{
			UpdateGuide();
			UpdateFirstCharge();
		}
		else
		{
			CloseFunOtherImmediately ();
			CloseRewardBtnList();
		}

	}

	/// <summary>
	/// Each feature button unlocks once the player's level reaches the open level configured for
	/// its type. With a tech limit of 10, level 9 keeps _btnTech locked and level 10 unlocks it,
	/// since the test is &gt;=.
	/// </summary>
	public void UpdateGuide()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		WSOpenLevelContainer cOpen = Game.getGame()._wsOpenLevelContainer;
		if (playerInfo._level >= cOpen.GetLimitLevelByType(WSOpenType.MAIL))
		{
			_btnMail.SetLock(false);
		}
		else
		{
			_btnMail.SetLock(true);
		}
		
		if (playerInfo._level >= cOpen.GetLimitLevelByType(WSOpenType.TECH))
		{
			_btnTech.SetLock(false);
		}
		else
		{
			_btnTech.SetLock(true);
		}
		
		if (playerInfo._level >= cOpen.GetLimitLevelByType(WSOpenType.FAMOUS))
		{
			_btnFamous.SetLock(false);
		}
		else
		{
			_btnFamous.SetLock(true);
		}
		
		if (playerInfo._level >= cOpen.GetLimitLevelByType(WSOpenType.SOCIETY))
		{
			_btnSociety.SetLock(false);
		}
		else
		{
			_btnSociety.SetLock(true);
		}

		if (playerInfo._level >= cOpen.GetLimitLevelByType(WSOpenType.JADE))
		{
			_btnJade.SetLock(false);
		}
		else
		{
			_btnJade.SetLock(true);
		}
	}

	/// <summary>
	/// The button flies in from a fixed local point over 1 s after a 1 s delay, while the forced
	/// mask blocks input. GuideMoveFinish at 1.5 s switches to the arrival animation.
	/// EndAnimIfError at 4 s restores the button and removes the mask if GuideAnimFinish has not
	/// cleared _curGuideAnimObj by then.
	/// </summary>
	public void StartGuideAnimBottom(GameObject btn)
	{
		UIGuideForceMaskManage.Show();
		Hashtable hashParmas = new Hashtable();
		hashParmas.Add("time", 1);
		hashParmas.Add("delay", 1);
		hashParmas.Add("position", new Vector3(-375, 410, 0));
		hashParmas.Add("islocal", true);
		iTween.MoveFrom(btn,hashParmas);
		_curGuideAnimObj = btn;
		StartGuideMoveAnim();
		this.Invoke("GuideMoveFinish", 1.5f);
		this.Invoke("EndAnimIfError", 4);
	}

	/// <summary>
	/// Same sequence as StartGuideAnimBottom, differing only in the local point the button flies in
	/// from.
	/// </summary>
	public void StartGuideAnimLeft(GameObject btn)
	{
		UIGuideForceMaskManage.Show();
		Hashtable hashParmas = new Hashtable();
		hashParmas.Add("time", 1);
		hashParmas.Add("delay", 1);
		hashParmas.Add("position", new Vector3(530, 47, 0));
		hashParmas.Add("islocal", true);
		iTween.MoveFrom(btn,hashParmas);
		_curGuideAnimObj = btn;
		StartGuideMoveAnim();
		this.Invoke("GuideMoveFinish", 1.5f);
		this.Invoke("EndAnimIfError", 4);
	}

	/// <summary>
	/// If _curGuideAnimObj is still set 4 s after the start, the chain did not reach
	/// GuideAnimFinish, so the button is forced active and the mask removed; the field itself is
	/// left set here.
	/// </summary>
	void EndAnimIfError()
	{
		if (_curGuideAnimObj != null)
		{
			_curGuideAnimObj.SetActive(true);
			UIGuideForceMaskManage.DestroyInstance();
		}
	}
	
	void GuideMoveFinish()
	{
		StartGuideArriveAnim();
	}
	
	/// <summary>
	/// Completion callback handed to UIChangeSpAnimOnce.StartAnim. Clearing _curGuideAnimObj first
	/// makes the pending EndAnimIfError do nothing; then the mask goes and the hint is redrawn
	/// without the opening talk.
	/// </summary>
	void GuideAnimFinish()
	{
		_curGuideAnimObj = null;
		UIGuideForceMaskManage.DestroyInstance();
		SetGuideUI(false);
	}

	/// <summary>
	/// Only FAMOUS and TECH guides are pointed at from here, and only when CheckCurGuide accepts
	/// the value 2; other guide types show nothing. With beginTalk the hint carries the guide's
	/// opening line and its voice clip starts; otherwise the hint text is empty.
	/// </summary>
	public void SetGuideUI(bool beginTalk = false)
	{
		PGGuideManage gManage = Game.getGame()._playerInfo._guideManage;
		WSGuideInfo wg = gManage._curGuide;
		if (wg != null)
		{
			string say = string.Empty;
			if (beginTalk)
			{
				say = wg._talkBegin;
				StartCoroutine(PlayGuideSound(wg._talkBeginSound));
			}
			switch(wg._type)
			{
			case WSGuideType.FAMOUS:
				if (gManage.CheckCurGuide(WSGuideType.FAMOUS, 2))
				{
					UIGuideNewManage.Show(say, _btnFamous.gameObject);
				}
				break;
			case WSGuideType.TECH:
				if (gManage.CheckCurGuide(WSGuideType.TECH, 2))
				{
					UIGuideNewManage.Show(say, _btnTech.gameObject, null, true);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Coroutine that returns at once on a null or empty path. Otherwise it waits for the resource
	/// manager to load the path as an mp3 AudioClip, plays it, then hands the object to DestroyRes
	/// together with the clip length.
	/// </summary>
	public IEnumerator PlayGuideSound(string soundPath)
	{
		if (string.IsNullOrEmpty(soundPath))
			yield break;
		PGResultObject refClipRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, soundPath, ".mp3", typeof(AudioClip), true));
		AudioClip clip = refClipRes.Obj as AudioClip;
		SoundManage.PlaySound(clip);
		PGResouceManage.Instance.DestroyRes(refClipRes.Obj, clip.length);
	}

	/// <summary>
	/// Enables the first looping sprite animation on the button, searching inactive children too,
	/// and disables the one-shot arrival animation so only the move frames play. The arrival lookup
	/// skips inactive children, so an inactive one-shot is left untouched.
	/// </summary>
	private void StartGuideMoveAnim()
	{
		UIChangeSpriteAnim[] anims = _curGuideAnimObj.GetComponentsInChildren<UIChangeSpriteAnim>(true);
		if (anims.Length > 0)
		{
			UIChangeSpriteAnim anim = anims[0];
			anim.gameObject.SetActive(true);
			anim.enabled = true;
			
			UIChangeSpAnimOnce arriveAnim = _curGuideAnimObj.GetComponentInChildren<UIChangeSpAnimOnce>();
			if (arriveAnim != null)
			{
				arriveAnim.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Stops the move animation and starts the first one-shot arrival animation, whose completion
	/// calls GuideAnimFinish. If the button has no such component, only EndAnimIfError later
	/// removes the mask.
	/// </summary>
	private void StartGuideArriveAnim()
	{
		UIChangeSpriteAnim moveAnim = _curGuideAnimObj.GetComponentInChildren<UIChangeSpriteAnim>();
		if (moveAnim != null)
		{
			moveAnim.enabled = false;
		}
		
		UIChangeSpAnimOnce[] anims = _curGuideAnimObj.GetComponentsInChildren<UIChangeSpAnimOnce>(true);
		if (anims.Length > 0)
		{
			UIChangeSpAnimOnce anim = anims[0];
			anim.enabled = true;
			anim.StartAnim(GuideAnimFinish);
		}
	}

	/// <summary>
	/// The page handlers share one shape: drop any non-forced hint, then ask RPGManage to open the
	/// page. The second OpenPage argument some of them pass goes through unchanged.
	/// </summary>
	public void Setting()
	{
		UIGuideNoForceManage.DestroyInstance();
		_RPGManageDelegate.OpenPage(UIPageName.Setting);
	}
	
	public void VIP()
	{
		UIGuideNoForceManage.DestroyInstance();
		_RPGManageDelegate.OpenPage(UIPageName.VIPIntro);
	}
	
	public void Mail()
	{
		if(!Game.getGame().CheckOpen(WSOpenType.MAIL))
		{
			return;
		}
		UIGuideNoForceManage.DestroyInstance();
		_RPGManageDelegate.OpenPage(UIPageName.Mail);
	}

	/// <summary>
	/// Sign, OpenVipGift and OpenGift toggle the reward list rather than closing it, so they close
	/// it only when it is open as they run.
	/// </summary>
	public void Sign()
	{
		ClickBtnReward();
		_RPGManageDelegate.OpenPage(UIPageName.Sign);
		StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenSign);
	}
	
	public void Store()
	{
		UIGuideNoForceManage.DestroyInstance();
		_RPGManageDelegate.OpenPage(UIPageName.Store, 2);
	}
	
	public void Daily()
	{
	}
	
	/// <summary>
	/// Does nothing unless RPGManage is set and main-mission data exists. During the listed mission
	/// and stage guide steps, the overlay moves onto the mission button and the forced mask shows.
	/// Both pop-ups are closed before the click is forwarded.
	/// </summary>
	public void Mission()
	{
		UIGuideNoForceManage.DestroyInstance();
		if (_RPGManageDelegate != null && Game.getGame()._playerInfo._mainMissionInfo != null)
		{
			PGGuideManage gManage = Game.getGame()._playerInfo._guideManage;
			if (gManage.CheckCurGuide(WSGuideType.MISSION_TALK) || gManage.CheckCurGuide(WSGuideType.MISSION_BATTLE)
			    || gManage.CheckCurGuide(WSGuideType.STAGE_2) || gManage.CheckCurGuide(WSGuideType.STAGE_3) || gManage.CheckCurGuide(WSGuideType.STAGE_4))
			{
				UIGuideNewManage.ResetParent(_btnMainMission);
				UIGuideForceMaskManage.Show();
			}
			CloseFunOther();
			CloseRewardBtnList();
			_RPGManageDelegate.MissionClick();
			StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstClickMainMission);
		}
	}
	
	public void BranchMission()
	{
		UIGuideNoForceManage.DestroyInstance();
		PGGuideManage gManage = Game.getGame()._playerInfo._guideManage;
		if (gManage.CheckCurGuide(WSGuideType.MISSION_AWARD))
		{
			UIGuideNewManage.ResetParent(_btnBranchMission);
		}
		_RPGManageDelegate.OpenPage(UIPageName.BranchMission);
		StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenMission);
	}
	
	public void Package()
	{
		UIGuideNoForceManage.DestroyInstance();
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Package);
		}
	}
	
	public void Stage()
	{
		UIGuideNoForceManage.DestroyInstance();
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.HeroInstance);
		}
	}
	
	/// <summary>
	/// CheckOpen gates the feature by level. When the famous-general guide is current, this click
	/// completes it through SendGuideFinish before the page opens.
	/// </summary>
	public void OpenFamous()
	{
		if(!Game.getGame().CheckOpen(WSOpenType.FAMOUS))
		{
			return;
		}

		UIGuideNoForceManage.DestroyInstance();
		
		PGGuideManage gManage = Game.getGame()._playerInfo._guideManage;
		if (gManage.CheckCurGuide(WSGuideType.FAMOUS))
		{
			UIGuideNewManage.ResetParent(_btnFamous.gameObject);
			gManage.SendGuideFinish();
		}
		
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.FamousGeneral);
		}
	}
	
	public void Tavern()
	{
		UIGuideNoForceManage.DestroyInstance();
		if (_RPGManageDelegate != null)
		{
			PGGuideManage gManage = Game.getGame()._playerInfo._guideManage;
			if (gManage.CheckCurGuide(WSGuideType.CARD_DRAW_1) || gManage.CheckCurGuide(WSGuideType.CARD_DRAW_2))
			{
				UIGuideNewManage.ResetParent(_btnDraw);
			}
			
			_RPGManageDelegate.OpenPage(UIPageName.Tavern);
			StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenTavern);
		}
	}
	
	/// <summary>
	/// Both guide branches end in the same OpenPage(Army, 2) call; they differ only in whether the
	/// overlay is reparented onto _btnArmy first.
	/// </summary>
	public void Army()
	{
		UIGuideNoForceManage.DestroyInstance();
		if (_RPGManageDelegate != null)
		{
			PGGuideManage gManage = Game.getGame()._playerInfo._guideManage;
			if (gManage.CheckCurGuide(WSGuideType.ARMY_EDIT) || gManage.CheckCurGuide(WSGuideType.CARD_UPGRADE) || gManage.CheckCurGuide(WSGuideType.GENERAL_4))
			{
				UIGuideNewManage.ResetParent(_btnArmy);
			}
			if (gManage.CheckCurGuide(WSGuideType.ARMY_EQUIP) || gManage.CheckCurGuide(WSGuideType.EQUIP_UPGRADE) || gManage.CheckCurGuide(WSGuideType.EQUIP_COMPOSE))
			{
				UIGuideNewManage.ResetParent(_btnArmy);
				_RPGManageDelegate.OpenPage(UIPageName.Army, 2);
			}
			else
			{
				_RPGManageDelegate.OpenPage(UIPageName.Army, 2);
			}
			StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenArmy);
		}
	}
	
	/// <summary>
	/// Like OpenFamous, but it also raises _justFinishGuide on the guide manager, and the analytics
	/// step is logged even when RPGManage is unset.
	/// </summary>
	public void Technology()
	{
		if(!Game.getGame().CheckOpen(WSOpenType.TECH))
		{
			return;
		}

		UIGuideNoForceManage.DestroyInstance();
		
		PGGuideManage gManage = Game.getGame()._playerInfo._guideManage;
		if (gManage.CheckCurGuide(WSGuideType.TECH))
		{
			UIGuideNewManage.ResetParent(_btnTech.gameObject);
			gManage.SendGuideFinish();
			gManage._justFinishGuide = true;
		}
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Technology);
			
		}
		StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenTech);
	}
	
	public void AllCards()
	{
		UIGuideNoForceManage.DestroyInstance();
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.AllCards);
		}
	}
	
	public void OpenTask()
	{
		UIGuideNoForceManage.DestroyInstance();
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Stage);
		}
	}

	public void OpenSkyLadder()
	{
		if(!Game.getGame().CheckOpen(WSOpenType.SKY_LADDER))
		{
			return;
		}

		UIGuideNoForceManage.DestroyInstance();
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.GoToSkyLadder();
		}
	}
	
	/// <summary>
	/// Here the non-forced hint is removed after the explore request rather than before it.
	/// </summary>
	public void OpenExplore()
	{
		if(!Game.getGame().CheckOpen(WSOpenType.EXPLORE))
		{
			return;
		}

		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenExplore();
		}
		UIGuideNoForceManage.DestroyInstance();
	}
	
	public void OpenFriend()
	{
		_RPGManageDelegate.OpenPage(UIPageName.Friend);
	}

	public void Manual()
	{
		_RPGManageDelegate.OpenPage(UIPageName.Manual);
	}

	public void OpenReconver()
	{
		_RPGManageDelegate.OpenPage(UIPageName.Reconver);
	}

	public void ChatChannel()
	{
		if(_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Chat);
		}
	}

	/// <summary>
	/// Shows the forced mask and moves the guide overlay onto the NPC hint before RPGManage handles
	/// the click.
	/// </summary>
	public void ClickNpcGuide()
	{
		UIGuideForceMaskManage.Show();
		UIGuideNewManage.ResetParent(_npcGuideUI);
		_RPGManageDelegate.ClickNpcGuide();
	}
	
	/// <summary>
	/// Ignored while _tweenFun is enabled. During the FAMOUS, TECH and card-draw guides the panel
	/// can only be opened: a click while it is shown returns early. The TweenPosition only supplies
	/// delay, duration and end points; iTween performs the move and calls FunFinish when done.
	/// </summary>
	public void Fun()
	{
		if (!_tweenFun.enabled)
		{
			WSGuideInfo gInfo = Game.getGame()._playerInfo._guideManage._curGuide;
			if (gInfo != null)
			{
				if (gInfo._type == WSGuideType.FAMOUS || gInfo._type == WSGuideType.TECH ||
				    gInfo._type == WSGuideType.CARD_DRAW_1 || gInfo._type == WSGuideType.CARD_DRAW_2)
				{
					if (_funShow)
					{
						return;
					}
					UIGuideNewManage.ResetParent(_btnFun);
				}
			}
			_funShow = !_funShow;
			Hashtable hashParmas = new Hashtable();
			hashParmas.Add("delay", _tweenFun.delay);
			hashParmas.Add("time", _tweenFun.duration);
			hashParmas.Add("position", _funShow ? _tweenFun.to : _tweenFun.from);
			hashParmas.Add("islocal", true);
			hashParmas.Add("easetype", iTween.EaseType.easeInOutQuad);
			hashParmas.Add("oncompletetarget", this.gameObject);
			hashParmas.Add("oncomplete", "FunFinish");
			iTween.MoveTo(_tweenFun.gameObject, hashParmas);

			CloseFunOther();
			CloseRewardBtnList();
		}
	}

	/// <summary>
	/// During the listed battle-related guide steps the overlay moves onto the battle button; the
	/// overview page opens either way.
	/// </summary>
	public void FunBattle()
	{
		PGGuideManage gManage = Game.getGame()._playerInfo._guideManage;
		if(gManage.CheckCurGuide(WSGuideType.ARENA) || gManage.CheckCurGuide(WSGuideType.STAGE_SPECIAL)
		   || gManage.CheckCurGuide(WSGuideType.Team_Boss)|| gManage.CheckCurGuide(WSGuideType.STAGE_ACTIVITY)
		   || gManage.CheckCurGuide(WSGuideType.FIEF)|| gManage.CheckCurGuide(WSGuideType.Tactics))
		{
			UIGuideNewManage.ResetParent(_btnFunBattle);
		}
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.InstanceOverview);
		}
	}
	
	/// <summary>
	/// Ignored while _tweenFunOther is enabled. During the FAMOUS guide the panel can only be
	/// opened. Playing the NGUI tween later fires FunOtherFinish through the callback set in Init.
	/// </summary>
	public void FunOther()
	{
		if (!_tweenFunOther.enabled)
		{
			WSGuideInfo gInfo = Game.getGame()._playerInfo._guideManage._curGuide;
			if (gInfo != null && gInfo._type == WSGuideType.FAMOUS)
			{
				if (_funOtherShow)
				{
					return;
				}
				UIGuideNewManage.ResetParent(_btnFunOther);
			}
			_funOtherShow = !_funOtherShow;
			_tweenFunOther.Play(_funOtherShow);
			CloseRewardBtnList();
		}
	}

	/// <summary>
	/// Closes through the animated toggle, so it shares FunOther's guards and leaves the panel open
	/// while that tween runs or during the FAMOUS guide.
	/// </summary>
	public void CloseFunOther()
	{
		if (_funOtherShow)
		{
			FunOther();
		}
	}

	/// <summary>
	/// Skips the animation: it snaps the panel to the tween's from position and resets the tween,
	/// so the panel is already closed when the HUD shows again.
	/// </summary>
	void CloseFunOtherImmediately()
	{
		if (_funOtherShow)
		{
			_funOtherShow = false;
			_tweenFunOther.gameObject.transform.localPosition = _tweenFunOther.from;
			_tweenFunOther.ResetToBeginning();
		}
	}

	/// <summary>
	/// Shows the current main mission's name, or a fixed fallback text when no base mission data
	/// remains.
	/// </summary>
	public void updateMissionUI()
	{
		WSMainMissionInfo missionInfo = Game.getGame()._playerInfo._mainMissionInfo._baseData;
		if (_labelMission != null)
		{
			if (missionInfo != null)
				_labelMission.text = missionInfo._name;
			else
				_labelMission.text = "Over";
		}
	}

	/// <summary>
	/// _missionTween is captured from the first finished callback, and _px keeps that tween's
	/// original horizontal end offset. _missionTweenFlag flips on each finished pass, and
	/// _showMissionTitle flips on each slide-in between the title and the mission name.
	/// </summary>
	TweenPosition _missionTween;
	bool _missionTweenFlag = false;
	bool _showMissionTitle = false;
	float _px;
	/// <summary>
	/// When a pass finishes and the flag turns true, the label text is swapped and the slide-in
	/// starts at once; when it turns false, the next slide waits 3 s. CancelInvoke keeps two
	/// pending NextMissionAni calls from stacking.
	/// </summary>
	public void OnMisssionAnimationFinished(TweenPosition t)
	{
		if (_missionTween == null)
		{
			_missionTween = t;
			_px = _missionTween.to.x;
		}
		_missionTweenFlag = !_missionTweenFlag;
		CancelInvoke("NextMissionAni");
		if (_missionTweenFlag)
		{
			_showMissionTitle = !_showMissionTitle;
			if (_showMissionTitle)
			{
				_labelMission.text = Language.Get("主线任务");
			}
			else
			{
				updateMissionUI();
			}
			Invoke("NextMissionAni", 0);
		}
		else
		{
			Invoke("NextMissionAni", 3);
		}
	}
	
	/// <summary>
	/// Rewrites the endpoints so one TweenPosition serves both directions. With _px = -200, flag
	/// true slides from x=200 to 0, and flag false slides from 0 to -200. Mathf.Abs keeps the
	/// directions fixed whatever the sign of the captured offset.
	/// </summary>
	void NextMissionAni()
	{
		if (_missionTween != null)
		{
			_missionTween.ResetToBeginning();
			if (_missionTweenFlag)
			{
				_missionTween.from = new Vector3(Mathf.Abs(_px), 0, 0);
				_missionTween.to = Vector3.zero;
			}
			else
			{
				_missionTween.from = Vector3.zero;
				_missionTween.to = new Vector3(-Mathf.Abs(_px), 0, 0);
			}
			_missionTween.Play();
		}
	}

	/// <summary>
	/// Runs when the iTween move ends; the hint is redrawn only after the panel finishes opening,
	/// not after it closes.
	/// </summary>
	void FunFinish()
	{
		Debug.Log("FunFinish");
		if (_funShow && _RPGManageDelegate != null)
		{
			SetGuideUI(false);
		}
	}

	/// <summary>
	/// Same as FunFinish, for the secondary panel's NGUI tween.
	/// </summary>
	void FunOtherFinish()
	{
		if (_funOtherShow && _RPGManageDelegate != null)
		{
			SetGuideUI(false);
		}
	}
	
	public void updateCityName(string name)
	{
		_labelCity.text = string.Empty;
	}
	
	public void updateHeadUI()
	{
		UIHeadManage head = _objHead.GetComponent<UIHeadManage>();
		head.UpdateUI();
	}

	public void UpdateArmyIconState(bool b)
	{
		Global.SetObjectUpdateState(_btnArmy, b);
	}

	/// <summary>
	/// Forwards only on a change of state, so repeated calls do not call the routing panel's Show
	/// again.
	/// </summary>
	public void ShowAutoRouting(bool show)
	{
		if (_autoRoutingUI._isShow != show)
		{
			_autoRoutingUI.Show(show);
		}
	}

	/// <summary>
	/// The NPC hint takes the mission button's place, and HideNpcGuideUI reverses the swap. The
	/// name fills the {0} slot of the localized format.
	/// </summary>
	public void ShowNpcGuideUI(string name)
	{
		_npcGuideUI.SetActive(true);
		_btnMainMission.SetActive(false);
		_npcGuideLadel.text = Language.Get("去找{0}", name);
	}

	public void HideNpcGuideUI()
	{
		_npcGuideUI.SetActive(false);
		_btnMainMission.SetActive(true);
	}

	public void OpenHelp()
	{
		CloseFunOther();
		CloseRewardBtnList();
		UIGuideNoForceManage.DestroyInstance();
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenHelp();
		}
	}

	public void Society()
	{
		if(!Game.getGame().CheckOpen(WSOpenType.SOCIETY))
		{
			return;
		}
		
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Society);
		}
	}

	public void Ranking()
	{
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Ranking, 1);
		}
	}

	public void Pyramid()
	{
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Pyramid);
		}
	}

	/// <summary>
	/// 更新首冲UI
	/// </summary>
	public void UpdateFirstCharge()
	{
		if (_firstCharge != null)
		{
			_firstCharge.RefreshUI();
		}
	}

	/// <summary>
	/// Once the first-charge reward is complete, the same entry opens the VIP page instead.
	/// </summary>
	public void OpenFirstCharge()
	{
		if (Game.getGame()._playerInfo._activityInfo.isFirstChargeFinish())
		{
			_RPGManageDelegate.OpenPage(UIPageName.VIPIntro, 0);
		}
		else
		{
			_RPGManageDelegate.OpenPage(UIPageName.FirstCharge);
		}
	}

	public void OpenActivity()
	{
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Activity);
		}
		StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenActivity);
	}

	public void OpenVipGift()
	{
		ClickBtnReward();
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.VipGift);
		}
	}

	public void OpenGift()
	{
		ClickBtnReward ();
		if (_RPGManageDelegate != null) 
		{
			_RPGManageDelegate.OpenPage (UIPageName.Gift);
		}
	}

	public void OpenActivitySeven()
	{
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.ActivitySeven);
		}
		StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenNewServerParty);
	}

	/// <summary>
	/// Deactivates the buttons directly without touching the slot lists, so their slot assignments
	/// remain as they were.
	/// </summary>
	public void HideAllTimeActivity()
	{
		_btnGift.SetActive (false);
		_btnVipGift.SetActive (false);
		_btnSeven.gameObject.SetActive (false);

		_btnTmpSkyladder.SetActive (false);
		_activityOnline.gameObject.SetActive (false);
		_activitySocietyBuff.SetActive (false);
	}

    public void ShowOneTimeActivity(GameObject obj, bool show)
    {
		SetOneGameObjectState (obj, show, _activityBtnPosInfo);
    }

	public void ShowOneRewardBtn(GameObject obj,bool show)
	{
		SetOneGameObjectState (obj,show,_rewardBtnPosInfo);
	}

	/// <summary>
	/// Showing keeps obj where it is if it already owns a slot; otherwise it moves to the first
	/// free slot, or is activated in place when no slot is free. Hiding frees obj's slot and moves
	/// each later button back one slot when the slot before it is free. With slots A,B,C holding
	/// x,y,z, hiding x lets y take A and then z take B, leaving C free.
	/// </summary>
	void SetOneGameObjectState(GameObject obj,bool show,List<BtnPos> list)
	{
		NGUITools.SetActive (obj, show);
		if (show) 
		{
			bool hadFind = false;
			BtnPos findPos = null;
			foreach(BtnPos p in list)
			{
				if(p.btn == obj)
				{
					hadFind = true;
					break;	
				}
				else if( p.btn == null && findPos == null)
				{
					// Only the first free slot is remembered, but the loop keeps going to confirm
					// that obj is not already placed further on.
					findPos = p;
				}
			}
			if(!hadFind && findPos != null)
			{
				obj.transform.localPosition = findPos.pos;
				findPos.btn = obj;
			}
		}
		else 
		{
			for(int i = 0; i < list.Count; i++)
			{
				BtnPos p = list[i];
				if(p.btn == obj)
					p.btn = null;

				if(p.btn != null)
				{
					int prevIndex = i - 1;
					if(prevIndex >= 0)
					{
						BtnPos t = list[prevIndex];
						if(t.btn == null)
						{
							t.btn = p.btn;
							p.btn.transform.localPosition = t.pos;
							p.btn = null;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Closes the secondary panel before flipping the reward list, so the two pop-ups are not left
	/// open together.
	/// </summary>
	public void ClickBtnReward()
	{
		CloseFunOther();
		_isRewardBtnListOpen = !_isRewardBtnListOpen;
		SetRewardBtnListDisplay(_isRewardBtnListOpen);
	}

	public void CloseRewardBtnList()
	{
		if (_isRewardBtnListOpen) 
		{
			ClickBtnReward ();	
		}
	}

	void SetRewardBtnListDisplay(bool b)
	{
		NGUITools.SetActive (_RewardBtnList, b);
	}

    /// <summary>
    /// Gives the online-activity button a slot and makes it visible before passing it the end time
    /// and id.
    /// </summary>
    public void InitActivityOnline(long endTime, int curId)
    {
        ShowOneTimeActivity(_activityOnline.gameObject,true);
        _activityOnline.Init(endTime, curId);

    }

    public void UpdateActivityOnline()
    {
        _activityOnline.UpdateInfo();
    }

    public void ClickJade()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.JADE))
        {
            return;
        }
        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.JADE);
        }
    }

    public void OpenFacebook()
	{
		Application.OpenURL(Global.ralviLorFacebookLink);
	}

	public void OpenRating()
	{
		WSMessageDlg.DoModal(VTCSDK._ratingStr, true);
	}

	/// <summary>
	/// Forwards to RPGManage only when the reference is set; the click is ignored otherwise.
	/// </summary>
	public void Group()
	{
		if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenGroup();
		}
	}
}
