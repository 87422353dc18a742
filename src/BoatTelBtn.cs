/*
 * Caches this object's UIButtonScale in Awake and disables it on any press or release.
 */
using UnityEngine;

public class BoatTelBtn : MonoBehaviour 
{
    UIButtonScale _btn;
	
    void Awake () 
    {
        _btn = transform.GetComponent<UIButtonScale>();
    }

    void OnPress(bool pressed)
    {
        _btn.enabled = false;
    }
}
