/*
 * Reads the town table from XML into WSRpgCityInfo rows and finds a city by id. LoadData turns
 * each child of the root "list" element into one row, in file order, and builds both of its gates
 * through LoadGate from prefixed attributes. A missing asset or XML that fails to parse yields
 * null instead of a container.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 主城配置
//--------------------------------------------------
public class WSRpgCityInfo
{
    public int _id;
    public string _name;
    public WSRpgCityGate _gate1; // 城门1
    public WSRpgCityGate _gate2; // 城门2
}

public class WSRpgCityInfoContainer
{
    public List<WSRpgCityInfo> _prototypeList = new List<WSRpgCityInfo>();

    /// <summary>
    /// The city the player stands in; null for an unknown id.
    /// </summary>
    public WSRpgCityInfo getMajorCityInfo(int cityId)
    {
        // Linear scan in file order, so if two rows share an id, the first one wins.
        foreach (WSRpgCityInfo proto in _prototypeList)
        {
            if (proto._id == cityId)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSRpgCityInfoContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, the parser does not fetch external resources such as DTDs while it
        // loads the text.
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

        WSRpgCityInfoContainer container = new WSRpgCityInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSRpgCityInfo proto = new WSRpgCityInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._name = WSXmlTools.XmlGetStr(el, "name");
            proto._gate1 = LoadGate(el, "gate1");
            proto._gate2 = LoadGate(el, "gate2");

            container._prototypeList.Add(proto);
        }

        return container;
    }

    /// <summary>
    /// A gate from its attributes: prefixX/Y/Z where it stands, prefixCity the city it leads to.
    /// </summary>
    static WSRpgCityGate LoadGate(XmlElement el, string prefix)
    {
        WSRpgCityGate gate = new WSRpgCityGate();
        // For the prefix "gate1", the attributes gate1X, gate1Y and gate1Z give the position, and
        // gate1City gives the target city.
        gate._position = new Vector3(WSXmlTools.XmlGetFloat(el, prefix + "X"), WSXmlTools.XmlGetFloat(el, prefix + "Y"), WSXmlTools.XmlGetFloat(el, prefix + "Z"));
        gate._targetGateId = WSXmlTools.XmlGetInt(el, prefix + "City");
        return gate;
    }
}
