// Stands in for NGUI's NGUITools (with the game's SetGrey addition): object helpers for the UI tree.
using UnityEngine;

public static class NGUITools
{
    private static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f, 1f);

    // A new empty object under parent, on the parent's layer.
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        Attach(parent, go);
        return go;
    }

    // A copy of prefab under parent, on the parent's layer, at the parent's origin.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab == null)
        {
            return AddChild(parent);
        }
        GameObject go = (GameObject)Object.Instantiate(prefab);
        go.name = prefab.name;
        Attach(parent, go);
        return go;
    }

    private static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null)
        {
            return;
        }
        Transform t = go.transform;
        t.SetParent(parent.transform, false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
        {
            go.SetActive(state);
        }
    }

    // Puts go and everything under it on the layer.
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null)
        {
            return;
        }
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            SetLayer(t.GetChild(i).gameObject, layer);
        }
    }

    // Greys out go's widgets (and gives them their colour back); with disableClick a grey button's
    // UIButtonMessage, UIEventTrigger and UIButtonScale stop reacting until it is ungreyed.
    public static void SetGrey(GameObject go, bool grey, bool disableClick)
    {
        if (go == null)
        {
            return;
        }
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
        {
            UIGreyState state = w.GetComponent<UIGreyState>();
            if (grey && state == null)
            {
                state = w.gameObject.AddComponent<UIGreyState>();
                state.color = w.color;
                w.color = new Color(Grey.r, Grey.g, Grey.b, w.color.a);
            }
            else if (!grey && state != null)
            {
                w.color = new Color(state.color.r, state.color.g, state.color.b, w.color.a);
                Object.DestroyImmediate(state);
            }
        }
        if (disableClick)
        {
            foreach (UIButtonMessage c in go.GetComponents<UIButtonMessage>())
            {
                c.enabled = !grey;
            }
            foreach (UIEventTrigger c in go.GetComponents<UIEventTrigger>())
            {
                c.enabled = !grey;
            }
            foreach (UIButtonScale c in go.GetComponents<UIButtonScale>())
            {
                c.enabled = !grey;
            }
        }
    }
}
