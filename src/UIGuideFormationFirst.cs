using UnityEngine;

/// <summary>
/// The drag guide's hint: a hand that shows the drag from one point to another, with its text.
/// </summary>
public class UIGuideFormationFirst : MonoBehaviour
{
    public UILabel _label;
    public GameObject _hand;

    public void Init(Vector3 from, Vector3 to, string text, string sound)
    {
        _label.text = text;
        _hand.transform.localPosition = from;
        iTween.MoveTo(_hand, iTween.Hash("position", to, "islocal", true, "time", 1f));
        if (!string.IsNullOrEmpty(sound))
        {
            SoundManage.PlaySound((AudioClip)PGResouceManage.Instance.InstantiateRes("/package_Sound/" + sound, ".mp3", typeof(AudioClip)));
        }
    }

    public void Close()
    {
        Destroy(gameObject);
    }
}
