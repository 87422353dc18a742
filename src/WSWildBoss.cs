/*
 * Loads wild-boss placements from an XML text asset and finds them by id. LoadData parses the
 * asset and turns each child of the list root into a WSWildBoss whose position and rotation are
 * built from six numeric values. GetPrototype then scans the loaded list for a matching id.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 野外Boss位置
//--------------------------------------------------
public class WSWildBoss
{
    public int _id;
    public Vector3 _position;
    public Vector3 _rotation; // 欧拉角
}

/// <summary>
/// Spots in town where a wild boss can stand, keyed by the server's position id.
/// </summary>
public class WSWildBossContainer
{
    public List<WSWildBoss> _prototypeList = new List<WSWildBoss>();

    /// <summary>
    /// First match in load order wins on duplicate ids; null when no row has the id.
    /// </summary>
    public WSWildBoss GetPrototype(int id)
    {
        foreach (WSWildBoss proto in _prototypeList)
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
    public static WSWildBossContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // Disables external DTD and entity resolution while parsing.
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

        WSWildBossContainer container = new WSWildBossContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSWildBoss proto = new WSWildBoss();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            // Each axis comes from its own value, so a row with posX 10, posY 0, posZ -5 sits at
            // (10, 0, -5).
            proto._position = new Vector3(WSXmlTools.XmlGetFloat(el, "posX"), WSXmlTools.XmlGetFloat(el, "posY"), WSXmlTools.XmlGetFloat(el, "posZ"));
            proto._rotation = new Vector3(WSXmlTools.XmlGetFloat(el, "rotX"), WSXmlTools.XmlGetFloat(el, "rotY"), WSXmlTools.XmlGetFloat(el, "rotZ"));

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
