/*
 * Moves the guide finger and shows the talk text in the left or right bubble; when the text is
 * null or empty, both bubbles are hidden.
 */
using UnityEngine;
using ixteTro;

public class UIGuideNew : MonoBehaviour
{
	public GameObject _fingerObj;

	public GameObject _leftTalkUI;
	public GameObject _rightTalkUI;
	public UILabel _leftLabel;
	public UILabel _rightLabel;

	public void Init(string talk, Vector3 fingerPos, bool isLeft)
	{
		_fingerObj.transform.position = fingerPos;
		// Only this check hides the bubbles, so any non-empty text shows one bubble.
		if(string.IsNullOrEmpty(talk))
		{
			_leftTalkUI.SetActive(false);
			_rightTalkUI.SetActive(false);
		}
		else if (isLeft)
		{
			_leftTalkUI.SetActive(true);
			_leftLabel.text = talk;
			_rightTalkUI.SetActive(false);
		}
		else
		{
			_leftTalkUI.SetActive(false);
			_rightTalkUI.SetActive(true);
			_rightLabel.text = talk;
		}
	}
}
