/*
 * Serializable two-value enum for simple or advanced colour correction.
 */
using UnityEngine;
using System;

[Serializable]
public enum ColorCorrectionMode
{
    Simple = 0, 
	Advanced = 1, 
}
