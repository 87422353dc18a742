// Stands in for NGUI's EventDelegate: a callback given as a script and the name of one of its methods, parameterless
// or taking the one parameter set in the inspector.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;
    public object parameter;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public bool Execute()
    {
        if (target == null || string.IsNullOrEmpty(methodName))
        {
            return false;
        }
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameter == null ? Type.EmptyTypes : new Type[] { parameter.GetType() }, null);
            if (m != null)
            {
                object result = m.Invoke(target, parameter == null ? null : new object[] { parameter });
                if (result is IEnumerator)
                {
                    target.StartCoroutine((IEnumerator)result);
                }
                return true;
            }
        }
        Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName + "()");
        return false;
    }

    /// <summary>
    /// Unlike NGUI's EventDelegate, this stub has no oneShot flag, so no delegate is ever removed
    /// from the list after it runs.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (EventDelegate del in list.ToArray())
        {
            if (del != null)
            {
                del.Execute();
            }
        }
    }

}
