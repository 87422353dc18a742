/*
 * Guide panel that moves the finger and shows the talk text in one bubble, hiding it when the text
 * is empty.
 */
using UnityEngine;
using ixteTro;

public class UI_Guide_Panel : MonoBehaviour
{
	public GameObject _fingerObj;
	
	public GameObject _talkUI;
	public UILabel _label;

	public void Init(string talk, Vector3 fingerPos)
	{
		_fingerObj.transform.position = fingerPos;
		if(talk.Equals(string.Empty))
		{
			_talkUI.SetActive(false);
		}
		else
		{
			_talkUI.SetActive(true);
			_label.text = talk;
		}
	}
}
