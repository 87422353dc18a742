/*
 * Describes boxes and keys as items: each record extends WSItemShared with its own id, an item id,
 * a box type, a related id and a drop id. Loading takes two steps. LoadData reads the box table,
 * then LoadParentData copies the shared item fields from the game's item container using each
 * record's item id. Those fields include name, icon, intro, type and sell value, so that container
 * must be filled first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WSCommonBoxInfo : WSItemShared
{
    public int _id;
    public int _itemId;
    public BoxType _boxType;
    public int _relevanceId;
    public int _dropId;

    public enum BoxType
    {
        Box = 1,
        Key = 2
    }
}

public class WSCommonBoxInfoContainer
{
    public List<WSCommonBoxInfo> _prototypeList = new List<WSCommonBoxInfo>();

    public WSCommonBoxInfo GetPrototype(int id)
    {
        foreach (WSCommonBoxInfo prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }

        return null;
    }

    /// <summary>
    /// Looks up by item id rather than box id, returning the first match or null.
    /// </summary>
    public WSCommonBoxInfo GetPrototypeByItemId(int itemId)
    {
        foreach (WSCommonBoxInfo info in _prototypeList)
        {
            if (info._itemId == itemId)
            {
                return info;
            }
        }
        return null;
    }

    public static WSCommonBoxInfoContainer LoadData(TextAsset textAsset)
    {
        WSCommonBoxInfoContainer container = new WSCommonBoxInfoContainer();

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

        XmlElement xmlList = xmlDoc["list"];
        WSCommonBoxInfo info;
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            info = new WSCommonBoxInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._itemId = WSXmlTools.XmlGetInt(xmlElement, "itemId");
            // 1 maps to Box and 2 to Key; any other number is kept as an unnamed enum value.
            info._boxType = (WSCommonBoxInfo.BoxType)WSXmlTools.XmlGetInt(xmlElement, "boxType");
            info._relevanceId = WSXmlTools.XmlGetInt(xmlElement, "relevanceId");
            info._dropId = WSXmlTools.XmlGetInt(xmlElement, "dropId");
            container._prototypeList.Add(info);
        }

        return container;
    }

    /// <summary>
    /// Overwrites the inherited fields on every record in place. Each _itemId is expected to exist
    /// in the item container, because the lookup result is dereferenced directly.
    /// </summary>
    public void LoadParentData()
    {
        WSItemSharedContainer container = Game.getGame()._wsItemSharedContainer;
        foreach (WSCommonBoxInfo info in _prototypeList)
        {
            WSItemShared itemShared = container.GetPrototype(info._itemId);
            info._uniqueId = itemShared._uniqueId;
            info._name = itemShared._name;
            info._icon = itemShared._icon;
            info._intro = itemShared._intro;
            info._iType = itemShared._iType;
            info._achieveWay = itemShared._achieveWay;
            info._sellValue = itemShared._sellValue;
            info._order = itemShared._order;
        }
    }
}
