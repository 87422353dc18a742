/*
 * Plays the linked looping effect on each OnSwordHit call, only while _mark is 1.
 */
using UnityEngine;

public class BattleButtonEvent : MonoBehaviour
{
    public int _mark = 0;
    public SPLoopAni _effect;

    void Start()
    {
    }

    void Update()
    {
    }

    // 1:播放技能特效
    public void OnSwordHit()
    {
        if (_mark == 1 && _effect != null)
        {
            _effect.Play();
        }
    }
}
