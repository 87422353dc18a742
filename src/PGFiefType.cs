/*
 * Two fief owner kinds: own is one and enemy is two.
 */
using UnityEngine;

/// 封地城主的类型
public enum PGFiefType
{
    OWN = 1,
    ENEMY = 2,
}
