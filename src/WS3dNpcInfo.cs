/*
 * Holds town NPC records read from an XML text asset. LoadData parses the asset into a container,
 * and the container looks records up by NPC id or by city id, using linear scans over its list in
 * file order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 主城NPC
//--------------------------------------------------
public class WS3dNpcInfo
{
    /// <summary>
    /// GetNpc matches on this field; uniqueness is not checked.
    /// </summary>
    public int _id;
    public string _name;
    public int _city; // 所在主城（WSRpgCityInfo）
    public WS3dNpcType _type;
    public Vector3 _position;
    public Vector3 _rotation; // 欧拉角
}

public class WS3dNpcInfoContainer
{
    /// <summary>
    /// Filled by LoadData in XML order.
    /// </summary>
    public List<WS3dNpcInfo> _prototypeList = new List<WS3dNpcInfo>();

    public WS3dNpcInfo GetNpc(int id)
    {
        // Returns the first record with that id, or null when none matches.
        foreach (WS3dNpcInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// A new list on each call, in file order; empty for a city without NPCs.
    /// </summary>
    public List<WS3dNpcInfo> GetNpcListByCity(int cityId)
    {
        List<WS3dNpcInfo> list = new List<WS3dNpcInfo>();
        foreach (WS3dNpcInfo proto in _prototypeList)
        {
            if (proto._city == cityId)
            {
                list.Add(proto);
            }
        }
        return list;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WS3dNpcInfoContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, external resources named in the XML are not fetched during parsing.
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

        WS3dNpcInfoContainer container = new WS3dNpcInfoContainer();
        // Each child element of the root element "list" becomes one record.
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WS3dNpcInfo proto = new WS3dNpcInfo();
            // Every field is read from the element through WSXmlTools by its key name, such as
            // "id" or "city".
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._name = WSXmlTools.XmlGetStr(el, "name");
            proto._city = WSXmlTools.XmlGetInt(el, "city");
            // The stored integer is cast directly to WS3dNpcType.
            proto._type = (WS3dNpcType)WSXmlTools.XmlGetInt(el, "type");
            // For example, posX 1.5, posY 0 and posZ -3 give the position (1.5, 0, -3).
            proto._position = new Vector3(WSXmlTools.XmlGetFloat(el, "posX"), WSXmlTools.XmlGetFloat(el, "posY"), WSXmlTools.XmlGetFloat(el, "posZ"));
            proto._rotation = new Vector3(WSXmlTools.XmlGetFloat(el, "rotX"), WSXmlTools.XmlGetFloat(el, "rotY"), WSXmlTools.XmlGetFloat(el, "rotZ"));

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
