// The host's commands: click, touch, type, wait and show, standing in for the player's hands and eyes.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Commands
{
    /// <summary>
    /// Runs one command line; returns the seconds of game time to run before the next one.
    /// </summary>
    public static float Run(string line)
    {
        // Splits only at the first space, so everything after the command word stays together as
        // one argument, e.g. "type Panel/_input hello world" gives "type" and "Panel/_input hello
        // world"; a blank line returns 0, so the next command runs at once.
        string[] parts = line.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
        {
            return 0;
        }
        string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
        switch (parts[0])
        {
            case "click":
                {
                    GameObject go = FindObject(arg);
                    // "no such object" is printed both when no object matches and when
                    // UICamera.Click returns false.
                    Console.WriteLine(go != null && UICamera.Click(go) ? "clicked " + Path(go.transform) : "no such object: " + arg);
                }
                break;
            case "touch":
                {
                    string[] t = arg.Split(' ');
                    // The argument is "down|up|move x y", e.g. "touch down 100 200" puts the
                    // pointer at (100, 200, 0).
                    Input.mousePosition = new Vector3(Parse(t[1]), Parse(t[2]), 0);
                    if (t[0] != "move")
                    {
                        // "down" presses button 0 and any other word but "move" releases it;
                        // "move" leaves the button as it is.
                        Input.SetMouseButton(0, t[0] == "down");
                    }
                }
                break;
            case "type":
                {
                    // Only the first space separates the object path from the text, so the text
                    // may hold spaces; with no text the field is emptied.
                    string[] t = arg.Split(new char[] { ' ' }, 2);
                    GameObject go = FindObject(t[0]);
                    UIInput input = go != null ? go.GetComponentInChildren<UIInput>() : null;
                    if (input == null)
                    {
                        Console.WriteLine("no input: " + t[0]);
                        break;
                    }
                    input.value = t.Length > 1 ? t[1] : string.Empty;
                }
                break;
            case "wait":
                // Program holds back later commands until Time.time passes now plus this value,
                // e.g. "wait 1.5".
                return Parse(arg);
            case "show":
                Console.Write(Show());
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        return 0;
    }

    private static float Parse(string s)
    {
        // The invariant culture makes "1.5" parse with a dot whatever the machine's locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// An active object by its name or by the end of its path ("Panel/_btnClose").
    /// </summary>
    public static GameObject FindObject(string path)
    {
        foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
        {
            Transform t = (Transform)o;
            string full = "/" + Path(t);
            // The leading "/" makes whole names match: "Panel/_btnClose" matches
            // "/UIRoot/Panel/_btnClose" but not "/UIRoot/MyPanel/_btnClose"; the first match found
            // wins.
            if (full.EndsWith("/" + path.TrimStart('/')))
            {
                return t.gameObject;
            }
        }
        return null;
    }

    private static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    /// <summary>
    /// The active UI under the UI root, one object a line, with each label's text and sprite's name.
    /// </summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        Show(UIRootManage.Instance.transform, 0, sb);
        return sb.ToString();
    }

    private static void Show(Transform t, int depth, StringBuilder sb)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        sb.Append(new string(' ', depth * 2)).Append(t.name);
        UILabel label = t.GetComponent<UILabel>();
        if (label != null && !string.IsNullOrEmpty(label.text))
        {
            // Escaping newlines keeps each object on one output line.
            sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
        }
        UISprite sprite = t.GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
        {
            sb.Append(" [").Append(sprite.spriteName).Append(']');
        }
        sb.Append('\n');
        foreach (Transform child in t)
        {
            Show(child, depth + 1, sb);
        }
    }
}
