using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads one attribute of a table row. A missing or unparsable number reads as 0 and a missing
/// list as an empty one, so a row may leave out any column it does not use. Lists are separated
/// by ',' ("1,2,3"); a position is "x,y" and a list of positions is "x,y;x,y".
/// </summary>
public class WSXmlTools
{
    /// <summary>
    /// Null when the row has no such attribute, so callers can tell "absent" from "empty".
    /// </summary>
    public static string XmlGetStr(XmlElement element, string name)
    {
        if (!element.HasAttribute(name))
        {
            return null;
        }
        return element.GetAttribute(name);
    }

    public static int XmlGetInt(XmlElement element, string name)
    {
        return ParseInt(XmlGetStr(element, name));
    }

    public static float XmlGetFloat(XmlElement element, string name)
    {
        return ParseFloat(XmlGetStr(element, name));
    }

    /// <summary>
    /// "1" and "true" (any case) are true; anything else, or no attribute, is false.
    /// </summary>
    public static bool XmlGetBool(XmlElement element, string name)
    {
        string str = XmlGetStr(element, name);
        if (str == null)
        {
            return false;
        }
        str = str.Trim();
        return str == "1" || string.Equals(str, "true", StringComparison.OrdinalIgnoreCase);
    }

    public static List<int> XmlGetIntList(XmlElement element, string name)
    {
        List<int> list = new List<int>();
        foreach (string part in Split(XmlGetStr(element, name), ','))
        {
            list.Add(ParseInt(part));
        }
        return list;
    }

    public static int[] XmlGetIntArray(XmlElement element, string name)
    {
        return XmlGetIntList(element, name).ToArray();
    }

    /// <summary>
    /// "x,y"; a missing coordinate reads as 0.
    /// </summary>
    public static Vector2 XmlGetPos(XmlElement element, string name)
    {
        return ParsePos(XmlGetStr(element, name));
    }

    /// <summary>
    /// "x,y;x,y;..." in file order.
    /// </summary>
    public static Vector2[] XmlGetPosArray(XmlElement element, string name)
    {
        List<Vector2> list = new List<Vector2>();
        foreach (string part in Split(XmlGetStr(element, name), ';'))
        {
            list.Add(ParsePos(part));
        }
        return list.ToArray();
    }

    private static Vector2 ParsePos(string str)
    {
        List<string> parts = Split(str, ',');
        float x = parts.Count > 0 ? ParseFloat(parts[0]) : 0f;
        float y = parts.Count > 1 ? ParseFloat(parts[1]) : 0f;
        return new Vector2(x, y);
    }

    private static List<string> Split(string str, char separator)
    {
        List<string> list = new List<string>();
        if (string.IsNullOrEmpty(str))
        {
            return list;
        }
        foreach (string part in str.Split(separator))
        {
            string trimmed = part.Trim();
            if (trimmed.Length > 0)
            {
                list.Add(trimmed);
            }
        }
        return list;
    }

    private static int ParseInt(string str)
    {
        int value = 0;
        if (str != null && !int.TryParse(str.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
        {
            // A value such as "2.0" still reads as its whole part.
            value = (int)ParseFloat(str);
        }
        return value;
    }

    private static float ParseFloat(string str)
    {
        float value = 0f;
        if (str != null)
        {
            float.TryParse(str.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
        return value;
    }
}
