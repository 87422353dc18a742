/*
 * Skip button: a click runs the stored skip delegate, if any, and then destroys the button's own
 * object.
 */
using UnityEngine;

public class UIBattleSkip : MonoBehaviour
{
    public OnDelegateWithNoArgs _skipDel;

    public void SetSkip(OnDelegateWithNoArgs skipDel)
    {
        _skipDel = skipDel;
    }

    public void ClickSkip()
    {
        if (_skipDel != null)
        {
            _skipDel();
        }
        Close();
    }

    private void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject, 0.0f);
    }
}
