/*
 * One kill notice: UpdateInfo builds coloured killer and victim text and places each side's icon
 * on either side of the label, and OnAniFinished removes the notice.
 */
using UnityEngine;

public class UIKillPopBox : MonoBehaviour
{

    public UISquareItem _iconA;
    public UISquareItem _iconB;
    public UILabel _tipsLabel;
    public TweenPosition _tweenPosition;

    private OnDelegateWithNoArgs _delegate;

    void Start()
    {

    }

    /// <summary>
    /// Stores the delegate that OnAniFinished calls before the notice destroys itself.
    /// </summary>
    public void init(OnDelegateWithNoArgs del = null)
    {
        _delegate = del;
    }

    /// <summary>
    /// Nothing changes when both are null. When only one is given, the other is named as a generic
    /// general of the other side.
    /// </summary>
    public void UpdateInfo ( GeneralUnitInfo a = null, GeneralUnitInfo b = null )
    {
        if (a==null&&b==null)
        {
            return;
        }

        string text = string.Empty;
        // With only a victim given, the killer is named generically, and the colours follow the
        // victim's side: own victims are green, enemy victims red.
        if (a == null)
        {
            if (b._isSelf)
            {
                text += Red(Language.Get("对方武将") + " ");
                text += " " + Language.Get("击杀了") + " ";
                text += Green(b._name);
            }
            else
            {
                text += Green(Language.Get("我方武将") + " ");
                text += " " + Language.Get("击杀了") + " ";
                text += Red(b._name);
            }
        }
        else
        {
            
            // Own generals are always written in green and enemy generals in red, whichever side
            // did the killing.
            if (a._isSelf)
            {
                text += Green(a._name);
                text += " " + Language.Get("击杀了") + " ";
                text += Red(b != null ? b._name : Language.Get("对方武将"));
            }
            else
            {
                text += Red(a._name);
                text += " " + Language.Get("击杀了") + " ";
                text += Green(b != null ? b._name : Language.Get("我方武将"));
            }
        }

        // The text is set before the icons are placed, because their offsets depend on the label's
        // width.
        _tipsLabel.text = text;

		// Global.SetStar is called with zeros on both icons' _sign before either icon is filled.
		Global.SetStar (_iconA._sign, 0, 0);
		Global.SetStar (_iconB._sign, 0, 0);

        if (a != null)
        {
            NGUITools.SetActive(_iconA.gameObject, true);
            _iconA._icon.spriteName = a._icon;
            _iconA._frame.spriteName = Global.GetIconFrame(a._qLevel);
            _iconA._background.spriteName = Global.GetIconBackground(a._qLevel);

            // Offset is half the frame plus half the label plus a 10-unit gap. With frame 80 and
            // label 200, A sits at x = -150 and B at x = 150.
            float offsetX = _iconA._frame.width  / 2 + _tipsLabel.width / 2 + 10;
            _iconA.transform.localPosition = new Vector3(-offsetX, 0, 0);
        }
        else
        {
            NGUITools.SetActive(_iconA.gameObject, false);
        }

        if (b != null)
        {
            //计算 两个头像位置 A 武将偏左侧,B偏右侧
            NGUITools.SetActive(_iconB.gameObject, true);
            _iconB = _iconB.GetComponent<UISquareItem>();
            _iconB._icon.spriteName = b._icon;
            _iconB._frame.spriteName = Global.GetIconFrame(b._qLevel);
            _iconB._background.spriteName = Global.GetIconBackground(b._qLevel);

            float offsetX = _iconB._frame.width / 2 + _tipsLabel.width / 2 + 10;
            _iconB.transform.localPosition = new Vector3(offsetX, 0, 0);
        }
        else
        {
            NGUITools.SetActive(_iconB.gameObject, false);
        }

        
    }

    
    /// <summary>
    /// Wraps text in NGUI colour markup; Green below works the same way.
    /// </summary>
    private string Red(string ss)
    { 
        return  "[ff0000]" + ss  + "[-]";
    }

    private string Green(string ss)
    {
        return "[00ff00]" + ss + "[-]";
    }

    /// <summary>
    /// Runs the optional delegate, then destroys the notice's own object.
    /// </summary>
    public void OnAniFinished()
    {
        if (_delegate != null)
        {
            _delegate();
        }
        PGResouceManage.Instance.DestroyRes(gameObject, 0.0f);
    }
}
