/*
 * Technology categories numbered one to four: weapon, armour, shield, special.
 */
using UnityEngine;

public enum PGTechnologyType
{
    WEAPON = 1,
    ARMOUR = 2,
    SHIELD = 3,
    SPECIAL = 4,
}
