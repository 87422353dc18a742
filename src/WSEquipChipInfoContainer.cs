using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Equip fragments; LoadParentData fills their item fields and the equip they make.
/// </summary>
public class WSEquipChipInfoContainer
{
    public List<WSEquipChipInfo> _prototypeList = new List<WSEquipChipInfo>();

    public WSEquipChipInfo GetPrototypeByItemId(int itemId)
    {
        foreach (WSEquipChipInfo proto in _prototypeList)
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
    public static WSEquipChipInfoContainer LoadData(TextAsset textAsset)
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

        WSEquipChipInfoContainer container = new WSEquipChipInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSEquipChipInfo proto = new WSEquipChipInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._itemId = WSXmlTools.XmlGetInt(el, "itemId");
            proto._equipId = WSXmlTools.XmlGetInt(el, "equipId");
            proto._value = WSXmlTools.XmlGetInt(el, "value");
            proto._index = WSXmlTools.XmlGetInt(el, "index");
            proto._frame = WSXmlTools.XmlGetStr(el, "frame");

            container._prototypeList.Add(proto);
        }

        return container;
    }

    /// <summary>
    /// Needs the item and equip tables on Game loaded first; a chip whose equip is missing keeps a
    /// null _targetEquipInfo.
    /// </summary>
    public void LoadParentData()
    {
        WSItemSharedContainer container = Game.getGame()._wsItemSharedContainer;
        WSEquipInfoContainer equipContainer = Game.getGame()._wsEquipInfoContainer;
        foreach (WSEquipChipInfo info in _prototypeList)
        {
            container.CopyTo(info._itemId, info);
            info._targetEquipInfo = equipContainer.GetPrototype(info._equipId);
        }
    }
}
