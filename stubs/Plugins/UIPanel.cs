// Stands in for NGUI's UIPanel: groups widgets; its depth orders panels, its alpha fades them all.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public float alpha = 1f;
}
