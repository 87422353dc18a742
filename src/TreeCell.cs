/*
 * Shows one money-tree result row. UpdateInfo writes the order, cost, gain and crit multiplier
 * into the labels. OnFinished passes a finished animation's sender to the delegate that
 * SetDelegate stored.
 */
using UnityEngine;

public class TreeCell : MonoBehaviour
{
    public UILabel _order;
    public UILabel _spend;
    public UILabel _get;
    public UILabel _crit;
    public TweenPosition _tweenPosition;
    public TweenAlpha _tweenAlpha;
    public TweenScale _tweenScale;
    OnDelegateWithGO _delegate = null;

    // Use this for initialization
    void Start()
    {
        
    }

    public void UpdateInfo(int order, int spend, int get, int crit)
    {
        _order.text = order.ToString();
        _spend.text = spend.ToString();
        _get.text = get.ToString();
        // The crit label is blank when crit is zero or negative.
        if (crit > 0)
            _crit.text = Language.Get("暴击x{0}", crit.ToString());
        else
            _crit.text = string.Empty;
    }

    public void SetDelegate(OnDelegateWithGO del)
    {
        _delegate = del;
    }

    public void OnFinished(GameObject sender)
    {
        if (_delegate != null)
            _delegate(sender);
    }
}
