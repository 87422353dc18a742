/*
 * Tracks which child BaseStation catches a target's ground position and reports each change
 * through the callback given to SetTarget.
 */
using UnityEngine;
using System.Collections.Generic;

public class SignalControlCenter : MonoBehaviour {

	public GameObject _defStation;

	private OnDelegateWithGO _delegate;
	private Transform _target;
	private List<BaseStation> _stations = new List<BaseStation>();
	private BaseStation _curStation;
	
	public void SetTarget(Transform target, OnDelegateWithGO del)
	{
		_target = target;
		_delegate = del;
	}

	void Start()
	{
		_stations.Clear();
		// Stations are gathered once, from direct children that are active when Start runs.
		for(int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if(child.gameObject.activeSelf)
			{
				BaseStation bs = child.GetComponent<BaseStation>();
				if(bs != null)
				{
					_stations.Add(bs);
				}
			}
		}
	}

    void LateUpdate()
    {
		if(_target == null || _delegate == null)
			return;

		BaseStation targetStation = null;
		for(int i = 0; i < _stations.Count; i++)
		{
			BaseStation station = _stations[i];
			Vector2 vec2 = Vector2.zero;
			vec2.x = _target.position.x;
			vec2.y = _target.position.z;
			// The target's x and z form the point, and the first station in child order that
			// catches it wins.
			if(station.IsCatchedPoint(vec2))
			{
				targetStation = station;
				break;
			}
		}

		// The callback fires only on a change; when no station catches the target, _defStation is
		// passed instead.
		if(_curStation != targetStation)
		{
			_curStation = targetStation;
			if(targetStation == null)
			{
				_delegate(_defStation);
			}
			else
			{
				_delegate(targetStation.gameObject);
			}
		}
	}
}
