// Part of the NGUITools stand-in: remembers a widget's colour while NGUITools.SetGrey has it greyed.
using UnityEngine;

public class UIGreyState : MonoBehaviour
{
    public Color color;
}
