/*
 * Guide panel that moves the finger and shows the talk text, wrapped in a localized speaker
 * format, in the left bubble by default or in the right one; empty text hides both.
 */
using UnityEngine;
using ixteTro;

public class UI_Guide_No_Force_Panel : MonoBehaviour
{
	public GameObject _fingerObj;

	public GameObject _talkLeftUI;
	public UILabel _labelLeft;
	public GameObject _talkRightUI;
	public UILabel _labelRight;

	public void Init(string talk, Vector3 fingerPos, bool isLeft = true)
	{
		_fingerObj.transform.position = fingerPos;
		// Only an exact empty string hides the bubbles.
		if(talk.Equals(string.Empty))
		{
			_talkLeftUI.SetActive(false);
			_talkRightUI.SetActive(false);
		}
		else if(isLeft)
		{
			_talkLeftUI.SetActive(true);
			_talkRightUI.SetActive(false);
			_labelLeft.text = Language.Get("洛神：{0}", talk);
		}
		else
		{
			_talkLeftUI.SetActive(false);
			_talkRightUI.SetActive(true);
			_labelRight.text = Language.Get("洛神：{0}", talk);
		}
	}
}
