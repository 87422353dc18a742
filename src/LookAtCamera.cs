/*
 * Sets a start scale, then turns the object toward the main camera every tenth LateUpdate.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour 
{
	int _curCount = 0;
	public Vector3 localScale = new Vector3(0.5f,0.5f,0.5f);
	// Use this for initialization
	void Start () 
	{
		transform.localScale = localScale;
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// Starts at zero, so the very first LateUpdate turns immediately.
		_curCount--;
		if(_curCount > 0)
			return;
		
		_curCount = 10;
		if(Camera.main != null)
			transform.LookAt(Camera.main.transform);
	}
}
