/*
 * Loads condition records from XML and finds them by id. Each record holds a WSConditionType,
 * three integer values from value1 to value3, and an intro text. GetPrototype returns the first
 * record with the id, or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WSConditionInfo
{
    public int _id;
    public WSConditionType _type;
    public int _value1;
    public int _value2;
    public int _value3;
    public string _intro;

    public WSConditionInfo()
    { }
}

public class WSConditionContainer
{
    public List<WSConditionInfo> _prototypeList = new List<WSConditionInfo>();

    public WSConditionInfo GetPrototype(int id)
    {
        foreach (WSConditionInfo prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }

        return null;
    }

    /// <summary>
    /// The container is built only after the XML parses. A null asset or a parse failure returns
    /// null, and the failure is logged.
    /// </summary>
    public static WSConditionContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmlDoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (System.Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }
        WSConditionContainer container = new WSConditionContainer();
        XmlElement xmlList = xmlDoc["list"];
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            WSConditionInfo info = new WSConditionInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            // The type integer is cast to WSConditionType with no range check, so unknown numbers
            // are kept as raw enum values.
            info._type = (WSConditionType)WSXmlTools.XmlGetInt(xmlElement, "type");
            info._value1 = WSXmlTools.XmlGetInt(xmlElement, "value1");
            info._value2 = WSXmlTools.XmlGetInt(xmlElement, "value2");
            info._value3 = WSXmlTools.XmlGetInt(xmlElement, "value3");
            info._intro = WSXmlTools.XmlGetStr(xmlElement, "intro");
            container._prototypeList.Add(info);
        }
        return container;
    }
}
