/*
 * Gender values where zero is unknown, then male and female.
 */
using UnityEngine;

public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}
