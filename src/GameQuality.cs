/*
 * Two three-level settings; for RPG effects, zero means off.
 */
using UnityEngine;

public enum GameQuality
{
    low = 0,
    middle = 1,
    high = 2,
}

public enum RPGEffectType
{
    Off = 0,
    middle = 1,
    high = 2,
}
