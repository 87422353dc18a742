using UnityEngine;

/// <summary>
/// Modal question box: a title, a text and one or two buttons (Button1, Button2) under the UI
/// root's centre anchor. A button click closes the box and calls back with the userData given and
/// the button's index: 1 for the first, 2 for the second, 0 for the close button.
/// </summary>
public class WSMessageBox : MonoBehaviour
{
    private OnDelegateWithInt2 _callback;
    private int _userData;

    /// <summary>
    /// button2 null gives a single-button box; hasClose adds a close button (ButtonClose).
    /// </summary>
    public static void DoModal(OnDelegateWithInt2 callback, int userData, string title, string content,
                               string button1, string button2, bool hasClose = true)
    {
        GameObject parent = UIRootManage.Instance._anchorCenter.gameObject;
        GameObject go = AddNode(parent, "WSMessageBox");
        go.AddComponent<UIPanel>().depth = (int)UIRootManage.UIType.UI_TYPE_DIALOG;
        WSMessageBox box = go.AddComponent<WSMessageBox>();
        box._callback = callback;
        box._userData = userData;

        AddNode(go, "Title").AddComponent<UILabel>().text = title;
        AddNode(go, "Content").AddComponent<UILabel>().text = content;
        AddButton(go, "Button1", button1, "OnButton1");
        if (button2 != null)
        {
            AddButton(go, "Button2", button2, "OnButton2");
        }
        if (hasClose)
        {
            AddButton(go, "ButtonClose", "X", "OnButtonClose");
        }
    }

    private static GameObject AddNode(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.layer = parent.layer;
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }

    private static void AddButton(GameObject box, string name, string text, string method)
    {
        GameObject button = AddNode(box, name);
        AddNode(button, "Label").AddComponent<UILabel>().text = text;
        WSUITools.GetOrAddUIButtonMessage(button, box, method);
    }

    void OnButton1()
    {
        Close(WSMessageBoxDefines.ButtonIndex1);
    }

    void OnButton2()
    {
        Close(2);
    }

    void OnButtonClose()
    {
        Close(0);
    }

    /// <summary>
    /// The box goes before the callback runs, so the callback may open another box.
    /// </summary>
    private void Close(int buttonIndex)
    {
        Destroy(gameObject);
        OnDelegateWithInt2 callback = _callback;
        _callback = null;
        if (callback != null)
        {
            callback(_userData, buttonIndex);
        }
    }
}
