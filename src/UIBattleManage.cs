/*
 * Drives the battle HUD: a row of own-general cells cloned from one template cell, plus the
 * auto-fight toggle, countdown, combo bar, boss panel, give-up button, kill popups and a short
 * tip. Callers run Init and the Set* methods first, which store delegates, then Appear to show and
 * slide the panels in. Later, tag-based update calls find a group through FindItem and push
 * morale, HP and status into its cell. Player input goes the other way: presses, combo picks,
 * auto-fight clicks and give-up confirmations are handed to the stored delegates. Kill popups are
 * queued and shown one at a time by a repeating timer.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIBattleManage : MonoBehaviour
{
    /// <summary>
    /// Receives the requested auto-fight state when the button is clicked; the stored state only
    /// changes through SetAutoFight or SetAutoFightState.
    /// </summary>
    private OnDelegateWithBool _autoFightDel;
    private bool _isAutoFightNow;
    public GameObject _objectCountDown;
    public GameObject _labelCountDown;
    public UIBattleCombo _comboUI;

    /// <summary>
    /// Own groups in display order, filled by Init; every tag lookup and input match walks this
    /// array.
    /// </summary>
    private UIBattleGroupItem[] _selfItems;
	/// <summary>
	/// Horizontal distance between neighbouring general cells; Init also derives the row's starting
	/// x from it.
	/// </summary>
	public float _space  = 150;
    /// <summary>
    /// Template cell: it becomes the first general's cell and is cloned for every further general.
    /// </summary>
    public UIBattleMainGeneralCell _originCell;
	public UISprite _autoFight;
    public UISprite _autoFightLock;
	public GameObject _iconListObject;
    public GameObject _objGiveUp;
    public OnDelegateWithNoArgs _giveUpDel;

    public UIBattleBoss _bossUI;

    private OnDelegateWithInt _comboDel;
    /// <summary>
    /// Set when a combo is passed to _comboDel and cleared only by UnLockCombo, so further combo
    /// picks are dropped until the caller unlocks.
    /// </summary>
    private bool _isComboLock = false;

    private OnDelegateWithStr _onPressDelegate;
    private OnDelegateWithStr _onReleaseDelegate;
    private OnDelegateWithNoArgs _onDragOutDel;
    public GameObject _simpleTips;
    private TweenScale _tipsAni;

    /// <summary>
    /// Kill popups already built but not yet shown, oldest first; Step shows and removes them one
    /// at a time.
    /// </summary>
    private List<UIKillPopBox> _killTips = new List<UIKillPopBox>();
    /// <summary>
    /// Latched when the countdown reaches 10 seconds so the blink tween is switched on once instead
    /// of every update.
    /// </summary>
    private bool _noTimeLeft = false;
    /// <summary>
    /// True while the repeating Step timer is running, so ShowKillTips does not restart it for each
    /// new popup.
    /// </summary>
    private bool _isPop = false;
    void Awake()
    {
        _tipsAni = _simpleTips.GetComponent<TweenScale>();
        _tipsAni.enabled = false;
        _simpleTips.SetActive(false);
        _bossUI.gameObject.SetActive(false);
    }
    /// <summary>
    /// The object switches itself off on its first frame, so Appear has to be called to show it
    /// again.
    /// </summary>
    void Start()
    {
        Disappear(false);
		gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds the ping readout to the bottom-left anchor at (35, 12), but only when the client config
    /// enables it.
    /// </summary>
    void AddPingUI()
    {
        if (LCClientConfig.Instance._clientConfig._showPing)
        {
            GameObject pingPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/PingPrefab", ".prefab", typeof(GameObject), true);
            GameObject pingObject = UIRootManage.AddChild(UIRootManage.Instance._anchorBottomLeft.gameObject, pingPrefab, null,
                UIRootManage.UIType.UI_TYPE_TOP, UIPageName.None);
            pingObject.transform.localPosition = new Vector3(35, 12, 0);
        }
    }

    /// <summary>
    /// Lays the cells out centred on x = 0, links each group to its cell and copies icon and morale
    /// into it. For 1 or more than 5 groups, baseX stays 0 and the row starts at the centre.
    /// </summary>
    public void Init(UIBattleGroupItem[] groups, UIBattleGroupItem[] enemyGroups)
    {
        _selfItems = new UIBattleGroupItem[groups.Length];
        if (groups.Length > 0)
        {
			float baseX = 0;
            // baseX is -(n-1) * _space / 2. With 3 groups and _space 150, baseX is -150 and the
            // cells land at -150, 0 and 150.
            switch (groups.Length)
            {
                case 2:
                    baseX = -_space/2;
                    break;
                case 3:
                    baseX = -_space;
                    break;
                case 4:
                    baseX = -_space*1.5f;
                    break;
                case 5:
                    baseX = -_space*2;
                    break;
            }
			GameObject iconObj = _originCell.gameObject;
            for (int i = 0; i < groups.Length; i++)
            {
                UIBattleMainGeneralCell ig;
                if (i == 0)
                {
                    ig = _originCell;
                    iconObj.transform.localPosition = new Vector3(baseX, iconObj.transform.localPosition.y, iconObj.transform.localPosition.z);
                }
                else
                {
					// Clones the template under the same parent and resets its scale to one, so
					// every cell shares the template's y, z and size.
					GameObject objNow = UnityEngine.Object.Instantiate(iconObj) as GameObject;
					objNow.transform.parent = iconObj.transform.parent;
                    objNow.transform.localPosition = new Vector3(baseX + i * _space, iconObj.transform.localPosition.y, iconObj.transform.localPosition.z);
                    objNow.transform.localScale = Vector3.one;
                    ig = objNow.GetComponent<UIBattleMainGeneralCell>();
                }
                // The group object itself is stored, not a copy, so later morale and status writes
                // also show up in the caller's array.
                _selfItems[i] = groups[i];
                _selfItems[i]._go = ig;
                _selfItems[i]._go.gameObject.SetActive(true);
                _selfItems[i]._go._icon.spriteName = _selfItems[i]._generalIcon;
                _selfItems[i]._go._sliderMorale.value = groups[i]._morale;
            }
        }
        // Starts the countdown blank until the first UpdateCountDown call.
        UILabel timeLabel = _labelCountDown.GetComponent<UILabel>();
        if (timeLabel != null)
        {
            timeLabel.text = string.Empty;
        }
        AddPingUI();
    }
    public void SetSkill(OnDelegateWithStr delegatePress, OnDelegateWithStr delegateRelease, OnDelegateWithNoArgs delDragOut)
    {
        _onPressDelegate = delegatePress;
        _onReleaseDelegate = delegateRelease;
        _onDragOutDel = delDragOut;
    }
    /// <summary>
    /// Wires the button click to OnAutoFight and picks the on or off sprite from isAuto; showLock
    /// only toggles the lock overlay.
    /// </summary>
    public void SetAutoFight(bool showAutoFight, bool isAuto, bool showLock, OnDelegateWithBool autoFightDel)
    {
        WSUITools.GetOrAddUIButtonMessage(_autoFight.gameObject, gameObject, "OnAutoFight");
        _autoFight.gameObject.SetActive(showAutoFight);
        _isAutoFightNow = isAuto;
        _autoFightDel = autoFightDel;
        if (_isAutoFightNow)
        {
            _autoFight.spriteName = "autocombat_on";
        }
        else
        {
            _autoFight.spriteName = "autocombat_off";
        }
        _autoFightLock.gameObject.SetActive(showLock);
    }
    /// <summary>
    /// An empty combo list hides the combo bar; otherwise it is filled and its picks go through
    /// ReleaseCombo, which applies the combo lock.
    /// </summary>
    public void SetCombo(List<WSComboSkillInfo> comboList, OnDelegateWithInt comboDel)
    {
        _comboDel = comboDel;
        if (comboList.Count > 0)
        {
            _comboUI.gameObject.SetActive(true);
            _comboUI.Init(comboList, ReleaseCombo);
        }
        else
        {
            _comboUI.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The delegate is only replaced when show is true, so hiding the button keeps whichever
    /// delegate was stored before.
    /// </summary>
    public void SetGiveUp(bool show, OnDelegateWithNoArgs giveUpDel)
    {
        _objGiveUp.SetActive(show);
        if (show)
        {
            _giveUpDel = giveUpDel;
        }
    }
    /// <summary>
    /// Asks for the opposite of the current state but changes nothing here; the sprite changes only
    /// when SetAutoFightState is called back.
    /// </summary>
    void OnAutoFight()
    {
        if (_autoFightDel != null)
        {
            _autoFightDel(!_isAutoFightNow);
        }
    }

    public void SetAutoFightState(bool isAuto)
    {
        _isAutoFightNow = isAuto;
        if (_isAutoFightNow)
        {
            _autoFight.spriteName = "autocombat_on";
        }
        else
        {
            _autoFight.spriteName = "autocombat_off";
        }
    }

    /// <summary>
    /// Activation and the morale refresh run only when the HUD was inactive, because a coroutine
    /// cannot be started on an inactive object. The animated branch slides each panel to its
    /// on-screen local position over 0.5 seconds.
    /// </summary>
    public void Appear(bool animated = true)
    {
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
            StartCoroutine(RefreshAllGeneralMorale());
        }

        if (animated)
        {
            Hashtable args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(0f, 86f, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_iconListObject, args);

            args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(95, 65, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_autoFight.gameObject, args);

            args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(78, -18, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_objectCountDown, args);

            args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(34, -50, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_bossUI.gameObject, args);

            args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(-520f, 0, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_comboUI.gameObject, args);

            args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(-50, -50, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_objGiveUp, args);
        }
    }

    /// <summary>
    /// Waits one frame and then replays every stored morale value, so each cell's slider and
    /// skill-ready status match the data after activation.
    /// </summary>
    private IEnumerator RefreshAllGeneralMorale()
    {
        yield return null;
        foreach (UIBattleGroupItem item in _selfItems)
        {
            UpdateGeneralMorale(item._tag, item._morale);
        }
    }


    /// <summary>
    /// Slides the same panels to off-screen positions, mirroring Appear; the HUD object itself
    /// stays active.
    /// </summary>
    public void Disappear(bool animated = true)
    {
        if (animated)
        {
            Hashtable args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(0f, -160f, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_iconListObject, args);

            args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(95, -70, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_autoFight.gameObject, args);

            args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(78, 100, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_objectCountDown, args);

            args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(34, 50, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_bossUI.gameObject, args);

            args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(-520f, -200, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_comboUI.gameObject, args);

            args = new Hashtable();
            args.Add("time", 0.5);
            args.Add("position", new Vector3(-50, 50, 0));
            args.Add("islocal", true);
            iTween.MoveTo(_objGiveUp, args);
        }        
    }

    /// <summary>
    /// Linear search by tag; returns the first match, or null when no group has that tag.
    /// </summary>
    private UIBattleGroupItem FindItem(string idString)
    {
        foreach (UIBattleGroupItem item in _selfItems)
        {
            if (item._tag == idString)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Takes seconds, clamps negative input to 0 and converts to milliseconds for WSTools.getTime.
    /// Above 10 seconds the text is plain; at 10 or below it turns red and the blink tween starts
    /// once.
    /// </summary>
    public void UpdateCountDown(float time)
    {
        if (time < 0)
        {
            time = 0;
        }
        float timeNow = time * 1000;
        UILabel timeLabel = _labelCountDown.GetComponent<UILabel>();
        if (time <= 10f)
        {
            if (!_noTimeLeft)
            {
                _noTimeLeft = true;
                TweenAlpha tw = timeLabel.gameObject.GetComponent<TweenAlpha>();
                if (tw != null)
                {
                    tw.enabled = true;
                }
            }
            
            // At zero the expiry text replaces the time, and the blink stops with the label left
            // solid red. A later call at zero re-latches _noTimeLeft in the block above and runs
            // this block again, so the final state is the same.
            if (time<=0)
            {
                if (_noTimeLeft)
                {
                    _noTimeLeft = false;
                    timeLabel.text = Language.Get("[FF0000]时间到！[-]");
                    TweenAlpha tw = timeLabel.gameObject.GetComponent<TweenAlpha>();
                    if (tw != null)
                    {
                        tw.enabled = false;
                    }
                    timeLabel.color = new Color(1, 0, 0, 1);
                }              
            }
            else
            {
                timeLabel.text = "[FF0000]" + WSTools.getTime((long)timeNow) + "[-]";
            }
            
        }
        else
        {
            timeLabel.text = WSTools.getTime((long)timeNow);
        }
    }
    /// <summary>
    /// Morale is in the slider's 0 to 1 range, and 1.0 or more marks the skill as ready: 0.99 stops
    /// the ActiveSkill status, 1.0 starts it. The update is skipped entirely when the cell has no
    /// morale slider.
    /// </summary>
    public void UpdateGeneralMorale(string tag, float value)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item != null)
        {
            if (item._go._sliderMorale == null)
            {
                return;
            }
            item._morale = value;
            item._go._sliderMorale.value = value;
            UIBattleMainGeneralCell m = item._go.GetComponent<UIBattleMainGeneralCell>();
            if (item._morale >= 1.0f)
            {
                m.UpdateStatus(E_BattleGeneralsStatus.ActiveSkill);
            }
            else
            {
                m.StopStatus(E_BattleGeneralsStatus.ActiveSkill);
            }
        }
    }
    public void UpdateComboMorale(float value)
    {
        _comboUI.UpdateMorale(value);
    }
    public void UpdateComboMoraleByGuide(float value)
    {
        _comboUI.UpdateComboMoraleByGuide(value);
    }
    /// <summary>
    /// Zeroes the used general's morale, which also clears its ready status, then starts the
    /// cooldown display on every general that is not dead, including that one.
    /// </summary>
    public void ShowCd(string tag)
    {
        UpdateGeneralMorale(tag, 0);

        foreach (UIBattleGroupItem value in _selfItems)
        {
            if (value._generalsStatus != E_BattleGeneralsStatus.Death)
            {
                value._go.ShowCd();
            }
        }
    }
    public void UpdateRightMoraleProgressBar(float value)
    {
    }
    public void UpdateGeneralHP(string tag, float value)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item != null && item._go != null && item._go._sliderHp != null)
        {
            item._go._sliderHp.value = value;
        }
    }
    /// <summary>
    /// The status is stored on the group as well as shown, because ShowCd reads it to skip dead
    /// generals.
    /// </summary>
    public void UpdateGeneralStatus(string tag, E_BattleGeneralsStatus status = E_BattleGeneralsStatus.Normal)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item != null)
        {
            item._generalsStatus = status;
            UIBattleMainGeneralCell m = item._go.GetComponent<UIBattleMainGeneralCell>();
            m.UpdateStatus(status);
        }
    }
    public void PlayReleaseSkillEffect(string tag)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item != null)
        {
            UIBattleMainGeneralCell m = item._go.GetComponent<UIBattleMainGeneralCell>();
        }
    }
    /// <summary>
    /// Returns the icon's world position, or Vector3.zero when the tag is unknown.
    /// </summary>
    public Vector3 GetGeneralPos(string tag)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item != null)
        {
            return item._go._icon.gameObject.transform.position;
        }
        return Vector3.zero;
    }
    public void StopGeneralStatus(string tag, E_BattleGeneralsStatus status = E_BattleGeneralsStatus.Normal)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item != null)
        {
            UIBattleMainGeneralCell m = item._go.GetComponent<UIBattleMainGeneralCell>();
            m.StopStatus(status);
        }
    }

    /// <summary>
    /// Finds the group whose cell object sent the press and reports its tag; a sender that matches
    /// no cell is ignored.
    /// </summary>
    public void OnPress(GameObject sender)
    {
        UIBattleGroupItem item = null;
        foreach (UIBattleGroupItem value in _selfItems)
        {
            if (value._go.gameObject == sender)
            {
                item = value;
                break;
            }
        }
        if (item != null && _onPressDelegate != null)
        {
            _onPressDelegate(item._tag);
        }
    }

    public void OnRelease(GameObject sender)
    {
        UIBattleGroupItem item = null;
        foreach (UIBattleGroupItem value in _selfItems)
        {
            if (value._go.gameObject == sender)
            {
                item = value;
                break;
            }
        }
        if (item != null && _onReleaseDelegate != null)
        {
            _onReleaseDelegate(item._tag);
        }
    }

    public void OnDragOut()
    {
        if (_onDragOutDel != null)
        {
            _onDragOutDel();
        }
    }

    /// <summary>
    /// Only the first pick gets through while locked. If no combo delegate is set, the lock is not
    /// taken.
    /// </summary>
    private void ReleaseCombo(int comboSkillId)
    {
        if (_isComboLock)
        {
            return;
        }
        if (_comboDel != null)
        {
            _isComboLock = true;
            _comboDel(comboSkillId);
        }
    }
    public void UnLockCombo()
    {
        _isComboLock = false;
    }

    public void Test()
    {
        ShowKillTips();
    }

    /// <summary>
    /// Builds the popup at (0, 210) under the HUD, makes that spot its tween start, hides it and
    /// queues it. The timer starts only if it is not already running; with three popups queued at
    /// once, they appear at 0.5, 2.0 and 3.5 seconds.
    /// </summary>
    public void ShowKillTips(GeneralUnitInfo a = null, GeneralUnitInfo b = null)
    {
        Vector3 spawnPos = new Vector3(0, 210, 0);
        GameObject killTipPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Battle/KillPopBox", ".prefab", typeof(GameObject), false);
        GameObject killTipObj = UIRootManage.AddChild(gameObject, killTipPrefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        killTipObj.transform.localPosition = spawnPos;

        UIKillPopBox killTipDialog = killTipObj.GetComponent<UIKillPopBox>();
        killTipDialog.UpdateInfo(a, b);
        killTipDialog._tweenPosition.from = spawnPos;

        killTipObj.SetActive(false);

        _killTips.Add(killTipDialog);
        if (!_isPop)
        {
            _isPop = true;
            CancelInvoke("Step");
            InvokeRepeating("Step", 0.5f, 1.5f);
        }
        
    }

    /// <summary>
    /// Shows and removes the oldest queued popup on each tick. On the first tick that finds the
    /// queue empty, it stops the timer so the next ShowKillTips can start it again.
    /// </summary>
    private void Step()
    {
        if (_killTips.Count < 1)
        {
            _isPop = false;
            CancelInvoke("Step");
            return;
        }

        UIKillPopBox kTip = _killTips[0];
        kTip.gameObject.SetActive(true);
        _killTips.RemoveAt(0);

    }

    /// <summary>
    /// Sets the text and enables the scale tween; HideSimpleTipsFinished later rewinds that tween
    /// so the next show plays it again.
    /// </summary>
    public void ShowSimpleTips(string str)
    {
        _simpleTips.SetActive(true);
        _tipsAni.enabled = true;

        _simpleTips.GetComponentInChildren<UILabel>().text = str;
    }

    /// <summary>
    /// Hides one second later; calling again within that second restarts the delay.
    /// </summary>
    public void HideSimpleTips()
    {
        CancelInvoke("HideSimpleTipsFinished");
        Invoke("HideSimpleTipsFinished", 1);
    }

    private void HideSimpleTipsFinished()
    {
        _tipsAni.enabled = false;
        _tipsAni.ResetToBeginning();
        _simpleTips.SetActive(false);
    }

    /// <summary>
    /// Raises the general's cell above other UI through its UIGuideChangeDepth, if it has one;
    /// ResetTopGeneral undoes this.
    /// </summary>
    public void ShowTopGeneral(string tag)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item != null)
        {
            UIGuideChangeDepth d = item._go.gameObject.GetComponent<UIGuideChangeDepth>();
            if (d != null)
            {
                d.ChangeToTop();
            }
        }
    }

    public void ResetTopGeneral(string tag)
    {
        UIBattleGroupItem item = FindItem(tag);
        if (item != null)
        {
            UIGuideChangeDepth d = item._go.gameObject.GetComponent<UIGuideChangeDepth>();
            if (d != null)
            {
                d.ResetDepth();
            }
        }
    }

    public void ShowTopCombo()
    {
        UIGuideChangeDepth d = _comboUI.gameObject.GetComponent<UIGuideChangeDepth>();
        if (d != null)
        {
            d.ChangeToTop();
        }
    }

    public void ResetTopCombo()
    {
        UIGuideChangeDepth d = _comboUI.gameObject.GetComponent<UIGuideChangeDepth>();
        if (d != null)
        {
            d.ResetDepth();
        }
    }

    /// <summary>
    /// Asks for confirmation in a modal box; the answer comes back in ClickGiveUpBack.
    /// </summary>
    public void ClickGiveUp()
    {
        WSMessageBox.DoModal(ClickGiveUpBack, 0, Language.Get("提示"), Language.Get("将军，就算放弃大量战利品，您也要撤退吗?"), Language.Get("撤退"), Language.Get("取消"), false);
    }

    /// <summary>
    /// Only button index 1 triggers the stored give-up delegate; any other index just closes the
    /// box.
    /// </summary>
    private void ClickGiveUpBack(int userData, int btnIndex)
    {
        if (btnIndex == 1 && _giveUpDel != null)
        {
            _giveUpDel();
        }
    }

	public void SetIconListVisible(bool isVisible)
    {
        _iconListObject.SetActive(isVisible);
    }

    public void SetComboListVisible(bool isVisible)
    {
        _comboUI.gameObject.SetActive(isVisible);
    }

    /// <summary>
    /// Init runs even when the panel is being hidden, so name and icon are always replaced.
    /// </summary>
    public void SetBossUI(bool isVisible, string name, string icon)
    {
        _bossUI.gameObject.SetActive(isVisible);
        _bossUI.Init(name, icon);
    }

    public void UpdateBossHp(float hp)
    {
        _bossUI.UpdateHp(hp);
    }
}
