/*
 * Loads the equipment table and links each equip to its item row. LoadData builds rows holding
 * only id, item id and quality. LoadParentData must then run, after the shared item container on
 * Game exists, so that item fields are copied into each row through CopyTo. Lookups scan
 * _prototypeList either by equip id or by item id, so one row can be reached both ways.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 装备配置
//--------------------------------------------------
public class WSEquipInfo : WSItemShared
{
    public int _id;
    public int _itemId; // 道具表ID
    public QualityType _equipQuality; // 品质
}

/// <summary>
/// Equips keyed by their own id; the item fields (name, icon…) come in with LoadParentData.
/// </summary>
public class WSEquipInfoContainer
{
    public List<WSEquipInfo> _prototypeList = new List<WSEquipInfo>();

    public WSEquipInfo GetPrototype(int id)
    {
        foreach (WSEquipInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Same linear search as GetPrototype but on _itemId. The first row in file order wins if two
    /// equips point to the same item, and the result is null if none does.
    /// </summary>
    public WSEquipInfo GetPrototypeByItemId(int itemId)
    {
        foreach (WSEquipInfo proto in _prototypeList)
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
    public static WSEquipInfoContainer LoadData(TextAsset textAsset)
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

        WSEquipInfoContainer container = new WSEquipInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSEquipInfo proto = new WSEquipInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._itemId = WSXmlTools.XmlGetInt(el, "itemId");
            // The int is cast straight to QualityType, so a value with no named member is kept as
            // that number rather than rejected.
            proto._equipQuality = (QualityType)WSXmlTools.XmlGetInt(el, "quality");

            container._prototypeList.Add(proto);
        }

        return container;
    }

    /// <summary>
    /// Needs the item table on Game loaded first.
    /// </summary>
    public void LoadParentData()
    {
        // The container is fetched once and reused. Each row is passed to CopyTo as the target,
        // together with its own _itemId.
        WSItemSharedContainer container = Game.getGame()._wsItemSharedContainer;
        foreach (WSEquipInfo info in _prototypeList)
        {
            container.CopyTo(info._itemId, info);
        }
    }
}
