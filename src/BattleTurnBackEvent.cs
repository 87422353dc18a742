/*
 * Each OnSwordHit call plays the SPEffect found on this same object, which must have one.
 */
using UnityEngine;

public class BattleTurnBackEvent : MonoBehaviour 
{	
	void Start () 
    {	
	}
	
	void Update () 
    {	
	}

    public void OnSwordHit()
    {
        SPEffect effect = transform.GetComponent<SPEffect>();
        effect.Play();
    }
}
