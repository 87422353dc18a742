using UnityEngine;

/// <summary>
/// Kind of progress counted for a condition; the number is kept as given.
/// </summary>
public enum WSConditionProgressType
{
}
