// Stands in for NGUI's UIAnchor: pins an object to a side of the screen; the stand-in has no screen, so it only marks it.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}
