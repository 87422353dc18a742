using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 道具总表
//--------------------------------------------------
public class WSItemShared
{
    public int _uniqueId; // 道具ID
    public ixteTro.ItemType _iType; // 道具类型
    public string _name;
    public string _icon;
    public string _intro;
    public int _order; // 排序，普通道具也当品质用
    public int _sellValue; // 出售价格
    public int _achieveWay; // 获得途径ID
}

/// <summary>
/// Every item of the game, whatever its kind; the equip, chip and box tables copy their shared
/// fields from here.
/// </summary>
public class WSItemSharedContainer
{
    public List<WSItemShared> _prototypeList = new List<WSItemShared>();

    public WSItemShared GetPrototype(int id)
    {
        foreach (WSItemShared proto in _prototypeList)
        {
            if (proto._uniqueId == id)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSItemSharedContainer LoadData(TextAsset textAsset)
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

        WSItemSharedContainer container = new WSItemSharedContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSItemShared proto = new WSItemShared();
            proto._uniqueId = WSXmlTools.XmlGetInt(el, "id");
            proto._iType = (ixteTro.ItemType)WSXmlTools.XmlGetInt(el, "type");
            proto._name = WSXmlTools.XmlGetStr(el, "name");
            proto._icon = WSXmlTools.XmlGetStr(el, "icon");
            proto._intro = WSXmlTools.XmlGetStr(el, "intro");
            proto._order = WSXmlTools.XmlGetInt(el, "order");
            proto._sellValue = WSXmlTools.XmlGetInt(el, "sellValue");
            proto._achieveWay = WSXmlTools.XmlGetInt(el, "achieveWay");

            container._prototypeList.Add(proto);
        }

        return container;
    }

    /// <summary>
    /// Copies the shared fields of item itemId into info; an id with no item leaves info as it
    /// is. The equip, chip and box tables call this from their LoadParentData.
    /// </summary>
    public void CopyTo(int itemId, WSItemShared info)
    {
        WSItemShared itemShared = GetPrototype(itemId);
        if (itemShared == null)
        {
            Debuger.LogWarning("item not found : id = " + itemId);
            return;
        }
        info._uniqueId = itemShared._uniqueId;
        info._iType = itemShared._iType;
        info._name = itemShared._name;
        info._icon = itemShared._icon;
        info._intro = itemShared._intro;
        info._order = itemShared._order;
        info._sellValue = itemShared._sellValue;
        info._achieveWay = itemShared._achieveWay;
    }
}
