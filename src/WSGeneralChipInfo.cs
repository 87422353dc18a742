/*
 * Loads the general-fragment table, which ties an item-table id to the general it combines into.
 * LoadData builds rows from the XML with id, item id and general id only. LoadParentData must
 * follow, after the shared item container on Game is ready, so the WSItemShared fields of each row
 * are filled from the item with the same id. Lookup is by item id.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 武将碎片配置
//--------------------------------------------------
public class WSGeneralChipInfo : WSItemShared
{
    public int _id;
    public int _itemId; // 道具表ID
    public int _generalId; // 合成的武将ID
}

/// <summary>
/// General fragments; the item fields (name, icon…) come in with LoadParentData.
/// </summary>
public class WSGeneralChipInfoContainer
{
    public List<WSGeneralChipInfo> _prototypeList = new List<WSGeneralChipInfo>();

    /// <summary>
    /// Linear scan on _itemId. The earliest row wins when two fragments name the same item, and
    /// null means no fragment row uses that item.
    /// </summary>
    public WSGeneralChipInfo GetPrototypeByItemId(int itemId)
    {
        foreach (WSGeneralChipInfo proto in _prototypeList)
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
    public static WSGeneralChipInfoContainer LoadData(TextAsset textAsset)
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

        WSGeneralChipInfoContainer container = new WSGeneralChipInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSGeneralChipInfo proto = new WSGeneralChipInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._itemId = WSXmlTools.XmlGetInt(el, "itemId");
            proto._generalId = WSXmlTools.XmlGetInt(el, "generalId");

            container._prototypeList.Add(proto);
        }

        return container;
    }

    /// <summary>
    /// Needs the item table on Game loaded first.
    /// </summary>
    public void LoadParentData()
    {
        // Each row is handed to CopyTo with its own _itemId; on an empty list nothing is copied.
        WSItemSharedContainer container = Game.getGame()._wsItemSharedContainer;
        foreach (WSGeneralChipInfo info in _prototypeList)
        {
            container.CopyTo(info._itemId, info);
        }
    }
}
