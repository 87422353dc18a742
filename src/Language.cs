using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Display text for a key. The keys are the game's Chinese source text; the table
/// config/Language (&lt;list&gt;&lt;data key="…" value="…"/&gt;…&lt;/list&gt;) may map them to
/// another language. A key that the table lacks is shown as it is. Arguments fill {0}, {1}….
/// </summary>
public static class Language
{
    private static Dictionary<string, string> _table;

    public static string Get(string key, params object[] args)
    {
        if (key == null)
        {
            return string.Empty;
        }
        string text;
        if (!Table().TryGetValue(key, out text))
        {
            text = key;
        }
        if (args == null || args.Length == 0)
        {
            return text;
        }
        return string.Format(text, args);
    }

    private static Dictionary<string, string> Table()
    {
        if (_table != null)
        {
            return _table;
        }
        _table = new Dictionary<string, string>();
        TextAsset asset = Resources.Load("config/Language", typeof(TextAsset)) as TextAsset;
        if (asset == null)
        {
            return _table;
        }
        try
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(asset.text);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement el = node as XmlElement;
                if (el != null && el.HasAttribute("key"))
                {
                    _table[el.GetAttribute("key")] = el.GetAttribute("value");
                }
            }
        }
        catch (Exception e)
        {
            Debuger.LogError("Load language table error: " + e.Message);
        }
        return _table;
    }
}
