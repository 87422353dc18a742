// Stands in for NGUI's UISlider: a progress bar whose value runs from 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public float value = 1f;
}
