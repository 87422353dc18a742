/*
 * Delegate for callbacks that receive a single integer index.
 */
using UnityEngine;

public delegate void CellSelectedCallBack(int selfIndex);
