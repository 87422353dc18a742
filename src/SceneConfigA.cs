/*
 * Draws an editor outline joining four marker objects at a fixed height.
 */
using UnityEngine;

public class SceneConfigA : MonoBehaviour {
	public GameObject _topLeft;
	public GameObject _topRight;
	public GameObject _bottomLeft;
	public GameObject _bottomRight;

	private float _height = 0.5f;

	void OnDrawGizmos()
	{
		// Only each marker's x and z are used, and y is replaced by _height, so markers at
		// different heights still give a flat outline. All four markers must be assigned for the
		// lines to be drawn.
		Gizmos.color = Color.green;
		Gizmos.DrawLine(new Vector3(_topLeft.transform.position.x , _height , _topLeft.transform.position.z) , new Vector3(_topRight.transform.position.x , _height , _topRight.transform.position.z));
		Gizmos.DrawLine(new Vector3(_topLeft.transform.position.x , _height , _topLeft.transform.position.z) , new Vector3(_bottomLeft.transform.position.x , _height , _bottomLeft.transform.position.z));
		Gizmos.DrawLine(new Vector3(_bottomLeft.transform.position.x , _height , _bottomLeft.transform.position.z) , new Vector3(_bottomRight.transform.position.x , _height , _bottomRight.transform.position.z));
		Gizmos.DrawLine(new Vector3(_topRight.transform.position.x , _height , _topRight.transform.position.z) , new Vector3(_bottomRight.transform.position.x , _height , _bottomRight.transform.position.z));
	}
}
