/*
 * Arena result panel: Init fills the labels from the fight response, and Close plays the scale
 * tween backwards before destroying the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UI_Battle_Result_Arena : MonoBehaviour
{
    public UILabel _labelHistory;
    public UILabel _labelCur;
    public UILabel _labelChange;
    public UILabel _labelReward;

    public GameObject _changeUI;

    public TweenScale _tweenScale;

    /// <summary>
    /// A current rank of 0 or below shows 10000+ for both ranks and hides the change display.
    /// </summary>
    public void Init(ArenaFightResponse resp)
    {
        if (resp.currentRank <= 0)
        {
            _labelHistory.text = "10000+";
            _labelCur.text = "10000+";
            _changeUI.SetActive(false);
        }
        else
        {
            _labelHistory.text = resp.oldRank.ToString();
            _labelCur.text = resp.currentRank.ToString();
            // Positive when the rank number dropped: old 120 and current 100 give 20.
            int rankChange = resp.oldRank - resp.currentRank;
            _labelChange.text = rankChange.ToString() + " )";
        }

        _labelReward.text = "x " + resp.reward.ToString();
    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    /// <summary>
    /// The 0.3-second wait lets the reversed scale tween play before the object is destroyed.
    /// </summary>
    private IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject, 0.0f);
    }

    public void OnScaleAniFinished(Transform target)
    {
        
    }
}
