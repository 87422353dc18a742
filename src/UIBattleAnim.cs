using System.Collections;
using UnityEngine;

/// <summary>
/// The battle's big banners: the opening call (a text with its effect, e.g. 全军出击) and the
/// victory or defeat banner at the end. Each shows for _showTime seconds, then calls back.
/// </summary>
public class UIBattleAnim : MonoBehaviour
{
    public UILabel _label;
    public GameObject _winObject;
    public GameObject _loseObject;
    public float _showTime = 1.5f;

    public IEnumerator PlayFrameAnim(float delay, string text, string effectPath, OnDelegateWithNoArgs finish)
    {
        yield return new WaitForSeconds(delay);
        _label.text = text;
        _label.gameObject.SetActive(true);
        PreLoadResources.ResObjectItem effect = PreLoadResources.Instance.GetObject(effectPath);
        if (effect != null)
        {
            effect._object.transform.parent = transform;
            effect._object.transform.localPosition = Vector3.zero;
        }
        yield return new WaitForSeconds(_showTime);
        _label.gameObject.SetActive(false);
        if (effect != null)
        {
            PreLoadResources.Instance.RemoveObject(effect._handle);
        }
        if (finish != null)
        {
            finish();
        }
    }

    public void PlayBattleEnd(bool win, OnDelegateWithNoArgs finish)
    {
        StartCoroutine(PlayEnd(win, finish));
    }

    private IEnumerator PlayEnd(bool win, OnDelegateWithNoArgs finish)
    {
        GameObject banner = win ? _winObject : _loseObject;
        banner.SetActive(true);
        yield return new WaitForSeconds(_showTime);
        banner.SetActive(false);
        if (finish != null)
        {
            finish();
        }
    }
}
