/*
 * Shared callback signatures that carry one or two values, such as strings, numbers, bools, Unity
 * objects, lists, vectors and items, or no value at all.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void OnEventCallback(string result);
/// <summary>
/// Receives the whole Unity WWW request object, not just its text.
/// </summary>
public delegate void OnHttpEventCallback(WWW www);
public delegate void OnDelegateWithStr(string str);
public delegate void OnDelegateWithInt(int n);
public delegate void OnDelegateWithInt2(int m, int n);
public delegate void OnDelegateWithFloat(float f);
public delegate void OnDelegateWithLong(long ln);
public delegate void OnDelegateWithBool(bool b);
public delegate void OnDelegateWithGO(GameObject go);
public delegate void OnDelegateWithObject(object obj);
public delegate void OnDelegateWithLongList(List<long> ln);
public delegate void OnDelegateWithVector2(Vector2 delta);
/// <summary>
/// The default argument lets callers invoke it with no item, which passes null.
/// </summary>
public delegate void OnDelegateWithItem(CItem item = null);
public delegate void OnDelegateWithGOInt(GameObject parent, int n);
public delegate void OnDelegateWithNoArgs();
public delegate void OnDelegateWithPGFamousItem(PGFamousItem item);
