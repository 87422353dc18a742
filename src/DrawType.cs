/*
 * Draw kinds numbered from one: money, diamond and holy.
 */
using UnityEngine;

public enum DrawType
{
    Money = 1,
    Diamond = 2,
    Holy = 3,
}
