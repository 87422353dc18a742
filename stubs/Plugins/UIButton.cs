// Stands in for NGUI's UIButton: marks a clickable widget; clicks reach the object's scripts through UICamera.Click.
using UnityEngine;

public class UIButton : MonoBehaviour
{
}
