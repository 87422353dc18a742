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
}

public class WSRpgCityInfoContainer
{
    public List<WSRpgCityInfo> _prototypeList = new List<WSRpgCityInfo>();

    /// <summary>
    /// The city the player stands in; null for an unknown id.
    /// </summary>
    public WSRpgCityInfo getMajorCityInfo(int cityId)
    {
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

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
