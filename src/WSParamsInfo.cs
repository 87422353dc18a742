/*
 * Loads the global parameter table of integer values keyed by id. The nested IDType enum names the
 * ids the client reads. GetPrototypeWithIDType turns a name into its number before the ordinary
 * linear search in GetPrototype.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 全局参数
//--------------------------------------------------
public class WSParamsInfo
{
    public int _id;
    public int _value;

    /// <summary>
    /// Ids of the parameters the client reads.
    /// </summary>
    public enum IDType
    {
        /// <summary>
        /// Its number must equal the id column of the parameter row, because the lookup casts the
        /// enum straight to that id.
        /// </summary>
        PyramidUpgrade = 1, // 金字塔升级所需君主等级
    }
}

public class WSParamsInfoContainer
{
    public List<WSParamsInfo> _prototypeList = new List<WSParamsInfo>();

    /// <summary>
    /// The first row with the id wins. The result is null when the table lacks the id, so callers
    /// must handle a missing parameter.
    /// </summary>
    public WSParamsInfo GetPrototype(int id)
    {
        foreach (WSParamsInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    public WSParamsInfo GetPrototypeWithIDType(WSParamsInfo.IDType idType)
    {
        // PyramidUpgrade is cast to 1 and searched for as id 1; if no row has id 1, the result is
        // null.
        return GetPrototype((int)idType);
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSParamsInfoContainer LoadData(TextAsset textAsset)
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

        WSParamsInfoContainer container = new WSParamsInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSParamsInfo proto = new WSParamsInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._value = WSXmlTools.XmlGetInt(el, "value");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
