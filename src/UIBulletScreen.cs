/*
 * Shows chat messages as coloured labels that slide right to left across the view. Awake builds a
 * fixed set of line slots stacked above the template label. Each Add clones the template, places
 * the clone on a line chosen by FindNewPos, colours it at random, caps how many clones stay alive
 * and starts a linear iTween move. While enabled, the component listens for new chat and adds the
 * first entry of the group chat list. SetOpen(false) makes Add ignore messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIBulletScreen : MonoBehaviour 
{
	public UILabel _label;
	public float _lineSpace = 30;
	public int _line = 5;
	public int _poolCount = 15;
	public float _animSpeed = 87;
	
	List<GameObject> _poolList = new List<GameObject>();
	List<BulletLineInfo> _lineList = new List<BulletLineInfo>();
	
	bool _isOpen = true;
	
	public class BulletLineInfo
	{
		public Vector3 _pos;
		public long _time;
	}
	
	public bool IsOpen
	{
		get
		{
			return _isOpen;
		}
	}
	
	public void SetOpen( bool isOpen )
	{
		_isOpen = isOpen;
	}
	
	void Awake()
	{
		for( int i = 0; i < _line; i++ )
		{
			BulletLineInfo info = new BulletLineInfo();
			info._pos = _label.gameObject.transform.localPosition + new Vector3( 0, i * _lineSpace, 0 );
			info._time = 0;
			_lineList.Add( info );
		}
	}
	
	public void Add( string msg )
	{
		if( _isOpen == false )
		{
			return ;
		}
		
		GameObject item = Instantiate( _label.gameObject ) as GameObject;
		item.transform.parent = _label.gameObject.transform.parent;
		item.transform.localPosition = FindNewPos();
		item.transform.localScale = Vector3.one;
		
		UILabel label = item.GetComponent<UILabel>();
		label.text = "[" + GetRandomColor() + "]" + msg + "[-]";
		
		// The check runs before the new item is added, so up to _poolCount + 1 clones exist. With
		// the default 15, the 17th Add destroys the oldest clone.
		if( _poolList.Count > _poolCount )
		{
			GameObject temp = _poolList[0];
			_poolList.Remove( temp );
			Destroy( temp );
		}
		_poolList.Add( item );
		
		StartAnim( label );
	}
	
	private Vector3 FindNewPos()
	{
		long time = Game.getGame().getTimeTag();
		List<BulletLineInfo> tempList = new List<BulletLineInfo>();
		foreach( BulletLineInfo line in _lineList )
		{
			// A line counts as free once more than 2000 time-tag units have passed since its last
			// use. If no line is free, any line is picked at random; either way the chosen line is
			// stamped with the current time.
			if( time - line._time > 2000 )
			{
				tempList.Add( line );
			}
		}
		if( tempList.Count > 0 )
		{
			int index = UnityEngine.Random.Range( 0, tempList.Count );
			BulletLineInfo info = tempList[index];
			info._time = time;
			return info._pos;
		}
		else
		{
			int index = UnityEngine.Random.Range( 0, _lineList.Count );
			BulletLineInfo info = _lineList[index];
			info._time = time;
			return info._pos;
		}
	}
	
	private string GetRandomColor()
	{
		string color = "FFFFFF";
		// Range(0, 3) returns 0, 1 or 2, so red, green and white each have a one-in-three chance.
		int colorIndex = UnityEngine.Random.Range( 0, 3 );
		if( colorIndex == 0 )
		{
			color = "FF0000";
		}
		else if( colorIndex == 1 )
		{
			color = "00FF00";
		}
		return color;
	}
	
	//view width: 1300
	private void StartAnim( UILabel label )
	{
		// For example, a 200-wide label moves 1500 units left and, at the default speed of 87,
		// takes about 17.2 seconds.
		float distance = 1300 + label.width;
		Hashtable ht = new Hashtable();
		ht.Add( "time", distance / _animSpeed );
		ht.Add( "position", label.gameObject.transform.localPosition - new Vector3( distance, 0, 0 ) );
		ht.Add( "islocal", true );
		ht.Add( "easeType", iTween.EaseType.linear );
		iTween.MoveTo( label.gameObject, ht );
	}
	
	
	
	void OnEnable()
	{
		// The subscription is removed in OnDisable, so a disabled screen receives no chat
		// callbacks.
		ChatManage.Instance.AddNewChatDelegate( OnChatCallback );
	}
	
	void OnDisable()
	{
		ChatManage.Instance.RemoveNewChatDelegate( OnChatCallback );
	}
	
	private void OnChatCallback( ixteTro.ChatChannelType type )
	{
		if( type == ixteTro.ChatChannelType.Group )
		{
			Add( ChatManage.Instance.GroupChatList[0]._content );
		}
	}
	
	
}
