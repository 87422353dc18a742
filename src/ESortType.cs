/*
 * Sort keys with explicit values zero to four, including card quality.
 */
using UnityEngine;

public enum ESortType
{
    E_SORT_INTELLIGENCE = 0,
    E_SORT_STRENGTH = 1,
    E_SORT_TROOPS = 2,
    CARD_QUALITY = 3,
    E_SORT_MORALE = 4,
}
