using UnityEngine;

/// <summary>
/// Base of the pages that report their closing: InitBase keeps the page id and the close
/// callback, and Close hands the id back to that callback once.
/// </summary>
public class UIBase : MonoBehaviour
{
    protected int _pageTag;
    protected OnDelegateWithInt _closeDelegate;

    public virtual void InitBase(int tag, OnDelegateWithInt closeDel)
    {
        _pageTag = tag;
        _closeDelegate = closeDel;
    }

    /// <summary>
    /// The callback is dropped before it is called, so closing twice reports once.
    /// </summary>
    public void Close()
    {
        OnDelegateWithInt del = _closeDelegate;
        _closeDelegate = null;
        if (del != null)
        {
            del(_pageTag);
        }
    }
}
