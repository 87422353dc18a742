/*
 * Two matching kinds valued one and two; default zero names neither.
 */
using UnityEngine;

public enum SkyLadderNameType
{
    SELECT = 1,                 //主动匹配
    OTHER = 2,                  //被动匹配
}
