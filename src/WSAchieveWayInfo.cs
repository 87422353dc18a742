/*
 * Loads the item-source table from an XML text asset and answers lookups by id. LoadData parses
 * the asset, reads every child of the list root as one WSAchieveWayInfo in document order and
 * appends it to _prototypeList; GetPrototype then scans that list. The container holds no other
 * state, so loading again builds a new, independent container.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 道具获得途径
//--------------------------------------------------
public class WSAchieveWayInfo
{
    public int _id;
    public int _type; // 2为关卡掉落
    public int _value1; // 关卡类型：1普通，2精英（WSAchieveWayStageType）
    public int[] _value2; // 关卡ID
}

public class WSAchieveWayInfoContainer
{
    public List<WSAchieveWayInfo> _prototypeList = new List<WSAchieveWayInfo>();

    /// <summary>
    /// Linear scan: when two rows share an id, the one earlier in the file wins, and an unknown id
    /// gives null.
    /// </summary>
    public WSAchieveWayInfo GetPrototype(int id)
    {
        foreach (WSAchieveWayInfo proto in _prototypeList)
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
    public static WSAchieveWayInfoContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, external entities and DTDs named in the text are not fetched while
        // parsing.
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

        WSAchieveWayInfoContainer container = new WSAchieveWayInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSAchieveWayInfo proto = new WSAchieveWayInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._type = WSXmlTools.XmlGetInt(el, "type");
            proto._value1 = WSXmlTools.XmlGetInt(el, "value1");
            proto._value2 = WSXmlTools.XmlGetIntArray(el, "value2");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
