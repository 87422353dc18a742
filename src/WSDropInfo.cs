/*
 * Loads drop tables from XML and prepares display items for them. Each WSDropInfo holds parallel
 * arrays of item ids, counts and weights, plus repeat, min/max count and fallback-item settings.
 * LoadData reads these values. LoadFinished then calls InitBaseItemList on every table, which
 * builds DropItem entries through the game's item display lookup.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class DropItem
{
    public int id;
    public ixteTro.ItemType _itemType;         // 道具类型
    public UIAtlas _atlas;                      // 道具图集
    public string background;                   // 道具背景图
    public string icon;                         // 道具图标
    public string frame;                        // 道具边框
    public QualityType _quality;                // 道具品质
    public int count;                           // 道具数量
    public WSItemShared _baseItem;              // 道具基类
    public GeneralInfo _generalInfo;            // 无双基类
}

public class WSDropInfo
{
    public int _id;
    public int[] _dropItemIds;                  // 掉落物组ids
    public int[] _dropItemNums;                 // 掉落物组对应组个数
    public int[] _dropItemWeights;              // 掉落物组对应组权重个数
    public int _isRepeat;                       // 是否有重复掉落(0无重复掉落,1有重复掉落)
    public int _minDropNum;                     // 最小件数
    public int _maxDropNum;                     // 最大件数
    public int _sureDropItemId;                 // 保底掉落物组

    public List<DropItem> _baseItemList = new List<DropItem>();                                            // 掉落物基类列表

    public WSDropInfo()
    {}

    /// <summary>
    /// Walks _dropItemIds in order and skips an id equal to the one just before it, so only
    /// consecutive repeats collapse. Ids [5, 5, 7] give two entries: 5 with count _dropItemNums[0]
    /// and 7 with _dropItemNums[2]. Ids [5, 7, 5] give three. Ids with no display info are skipped,
    /// and Clear lets the method rerun without duplicates.
    /// </summary>
    public void InitBaseItemList()
    {
        _baseItemList.Clear();
        // Starting at -1 means the first id is always taken unless it is itself -1.
        int lastId = -1;
        for (int i = 0; i < _dropItemIds.Length; i++)
        {
            int itemId = _dropItemIds[i];
            if (itemId == lastId) continue;
            lastId = itemId;
            DropItem di = Game.getGame().GetItemDisplayInfo(itemId);
            if (di == null) continue;
            di.count = _dropItemNums[i];
            _baseItemList.Add(di);
        }
    }
}

public class WSDropInfoContainer
{
    /// <summary>
    /// Private, so tables are reached only through GetPrototype and set up only through
    /// LoadFinished.
    /// </summary>
    private List<WSDropInfo> _prototypeList = new List<WSDropInfo>();

    public WSDropInfo GetPrototype(int id)
    {
        foreach (WSDropInfo prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }

        return null;
    }

    public static WSDropInfoContainer LoadData(TextAsset textAsset)
    {
        WSDropInfoContainer container = new WSDropInfoContainer();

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
        WSDropInfo info;
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            info = new WSDropInfo();
            // The record id comes from the dropId attribute.
            info._id = WSXmlTools.XmlGetInt(xmlElement, "dropId");
            info._dropItemIds = WSXmlTools.XmlGetIntArray(xmlElement, "dropItemIds");
            info._dropItemNums = WSXmlTools.XmlGetIntArray(xmlElement, "dropItemNums");
            info._dropItemWeights = WSXmlTools.XmlGetIntArray(xmlElement, "dropItemWeights");
            info._isRepeat = WSXmlTools.XmlGetInt(xmlElement, "isRepeat");
            info._minDropNum = WSXmlTools.XmlGetInt(xmlElement, "minDropNum");
            info._maxDropNum = WSXmlTools.XmlGetInt(xmlElement, "maxDropNum");
            info._sureDropItemId = WSXmlTools.XmlGetInt(xmlElement, "sureDropItemId");
            container._prototypeList.Add(info);
        }
        return container;
    }

    /// <summary>
    /// Must follow LoadData; until it runs, every _baseItemList is empty.
    /// </summary>
    public void LoadFinished()
    {
        foreach (WSDropInfo info in _prototypeList)
        {
            info.InitBaseItemList();
        }
    }



}
