/*
 * Loads the prelude table, whose rows hold nothing but an id. LoadData reads that one attribute
 * per child of the list root, and GetPrototype finding a row is the whole answer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 关卡序幕
//--------------------------------------------------
public class WSPreludeInfo
{
    public int _id; // 关卡ID
}

/// <summary>
/// Keyed by the id of the stage the intro plays before.
/// </summary>
public class WSPreludeInfoContainer
{
    public List<WSPreludeInfo> _prototypeList = new List<WSPreludeInfo>();

    /// <summary>
    /// Returns the first row with that id. A non-null result holds no data beyond the match itself,
    /// so it serves as a presence test; null means there is no row.
    /// </summary>
    public WSPreludeInfo GetPrototype(int id)
    {
        foreach (WSPreludeInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSPreludeInfoContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        try
        {
            if (null != textAsset)
            {
                xmlDoc.LoadXml(textAsset.text);
            }
            else // 文件不存在
            {
                return null;
            }
        }
        catch (Exception ex)
        {
            Debuger.Log("Load Xml error :" + ex.ToString());
            return null;
        }

        WSPreludeInfoContainer container = new WSPreludeInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSPreludeInfo proto = new WSPreludeInfo();
            // The id attribute is the only column read from each element.
            proto._id = WSXmlTools.XmlGetInt(el, "id");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
