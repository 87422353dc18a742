/*
 * PlayAnim activates the target object and plays the named clip on its Animation component.
 */
using UnityEngine;

public class PlayAnimEvent : MonoBehaviour {
	
	
	public GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void PlayAnim(string name)
	{
		target.active  = true;
		target.animation.Play(name);
	}
}
