using UnityEngine;

/// <summary>
/// Whether a guide forces its steps ("force" in WSGuideInfo); the number is kept as given.
/// </summary>
public enum WSGuideForceType
{
}
