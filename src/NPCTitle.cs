/*
 * Holds an NPC title icon whose sprite is set by name.
 */
using UnityEngine;

public class NPCTitle :MonoBehaviour {
    public UISprite _icon;
    public RPGNPCManage _npcDelegate;
    
    void Start () {
        // Starts hidden until other code reactivates this object.
        gameObject.SetActive (false);
    }
    
    public void SetIcon(string spriteName)
    {
        _icon.spriteName = spriteName;
    }
}
