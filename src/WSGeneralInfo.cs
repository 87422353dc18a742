/*
 * Loads the player-general table. WSGeneralInfo adds nothing to WSGeneralBaseInfo, so each row is
 * filled entirely by LoadBase from its XML element. The container offers lookup by general id or
 * by item id, both reading fields inherited from WSGeneralBaseInfo.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 武将配置
//--------------------------------------------------
public class WSGeneralInfo : WSGeneralBaseInfo
{
}

public class WSGeneralInfoContainer
{
    public List<WSGeneralInfo> _prototypeList = new List<WSGeneralInfo>();

    public WSGeneralInfo GetPrototype(int id)
    {
        foreach (WSGeneralInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Same linear scan as GetPrototype, but on the inherited _itemId. The first row in file order
    /// wins, and null means no general uses that item.
    /// </summary>
    public WSGeneralInfo GetPrototypeByItemId(int itemId)
    {
        foreach (WSGeneralInfo proto in _prototypeList)
        {
            if (proto._itemId == itemId)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSGeneralInfoContainer LoadData(TextAsset textAsset)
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

        WSGeneralInfoContainer container = new WSGeneralInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSGeneralInfo proto = new WSGeneralInfo();
            // All column reading for this row is done by the base class's LoadBase.
            proto.LoadBase(el);

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
