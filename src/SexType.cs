/*
 * Female is zero and male is one, unlike Gender, where zero means unknown.
 */
using UnityEngine;

public enum SexType
{
    Female = 0,
    Male = 1,
}
