/*
 * Loads the soul-chip table, linking an item-table id to a chip type. LoadData reads id, item id
 * and type only. LoadParentData must run after that, and after the shared item container on Game
 * is ready, to fill each row's WSItemShared fields from its item. Lookup is by item id alone,
 * scanning the list in file order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 魂石配置
//--------------------------------------------------
public class WSSoulChipInfo : WSItemShared
{
    public int _id;
    public int _itemId; // 道具表ID
    public int _soulChipType; // 魂石类型，同时是品质（QualityType）的值
}

/// <summary>
/// Soul chips; the item fields (name, icon…) come in with LoadParentData.
/// </summary>
public class WSSoulChipInfoContainer
{
    public List<WSSoulChipInfo> _prototypeList = new List<WSSoulChipInfo>();

    /// <summary>
    /// The first row with the item id wins, and the result is null when no chip row uses it; _id is
    /// never used as a key here.
    /// </summary>
    public WSSoulChipInfo GetPrototypeByItemId(int itemId)
    {
        foreach (WSSoulChipInfo proto in _prototypeList)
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
    public static WSSoulChipInfoContainer LoadData(TextAsset textAsset)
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

        WSSoulChipInfoContainer container = new WSSoulChipInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSSoulChipInfo proto = new WSSoulChipInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._itemId = WSXmlTools.XmlGetInt(el, "itemId");
            // Kept as a plain int rather than cast to an enum, so any number is accepted.
            proto._soulChipType = WSXmlTools.XmlGetInt(el, "soulChipType");

            container._prototypeList.Add(proto);
        }

        return container;
    }

    /// <summary>
    /// Needs the item table on Game loaded first.
    /// </summary>
    public void LoadParentData()
    {
        // The container is fetched once; each row goes to CopyTo with its own _itemId.
        WSItemSharedContainer container = Game.getGame()._wsItemSharedContainer;
        foreach (WSSoulChipInfo info in _prototypeList)
        {
            container.CopyTo(info._itemId, info);
        }
    }
}
