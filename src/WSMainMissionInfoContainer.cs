using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The main mission line read from XML: its steps run in file order, one after the other.
/// </summary>
public class WSMainMissionInfoContainer
{
    public List<WSMainMissionInfo> _prototypeList = new List<WSMainMissionInfo>();

    /// <summary>
    /// The step with that id; null when absent.
    /// </summary>
    public WSMainMissionInfo GetPrototype(int id)
    {
        foreach (WSMainMissionInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// The step that follows the one with that id; null after the last or for an unknown id.
    /// </summary>
    public WSMainMissionInfo GetNext(int id)
    {
        for (int i = 0; i + 1 < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._id == id)
            {
                return _prototypeList[i + 1];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSMainMissionInfoContainer LoadData(TextAsset textAsset)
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

        WSMainMissionInfoContainer container = new WSMainMissionInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSMainMissionInfo proto = new WSMainMissionInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._name = WSXmlTools.XmlGetStr(el, "name");
            proto._type = (WSMissionType)WSXmlTools.XmlGetInt(el, "type");
            proto._typeParam = WSXmlTools.XmlGetInt(el, "typeParam");
            proto._talk1 = WSXmlTools.XmlGetInt(el, "talk1");
            proto._talk2 = WSXmlTools.XmlGetInt(el, "talk2");
            proto._talk3 = WSXmlTools.XmlGetInt(el, "talk3");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
