/*
 * Dialog kinds: default is zero, stage is one.
 */
using UnityEngine;

public enum DialogType
{
    DIALOG_TYPE_DEFAULT = 0,
    DIALOG_TYPE_STAGE = 1,
}
