/*
 * Holds the per-star upgrade rows for generals. LoadData reads them from an XML text asset into a
 * list, and GetPrototypeByStar scans that list. LoadData returns null when the asset is absent or
 * its XML fails to parse, so callers must check the result. Otherwise it builds one WSGeneralsStar
 * per child of the list root and tracks the highest star seen in _maxStar.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

//--------------------------------------------------
// 武將升星配置
//--------------------------------------------------
public class WSGeneralsStar
{
    public int _id; // 编号

    public int _star;  // 星数

    /// <summary>
    /// Parallel to _costItemNums: entry i of one pairs with entry i of the other. The loader does
    /// not check that the two lengths match.
    /// </summary>
    public int[] _costItemIds; // 道具花费id列表
    public int[] _costItemNums; // 道具花费数量列表

    public int _costChipNum; // 武将碎片花费数量

    public int _costMoney; // 金钱花费数量

    public int[] _attributes; // 升星之后增加的属性

    public int _openTalentCount; // 开启天赋方案数

    public int _limitGeneralsLevel; // 可强化武将等级
}

public class WSGeneralsStarContainer
{
    /// <summary>
    /// Largest _star among the loaded rows, starting from 0. It stays 0 for an empty file or when
    /// every star is zero or negative.
    /// </summary>
    public int _maxStar;
    public List<WSGeneralsStar> _prototypeList = new List<WSGeneralsStar>();

    /// <summary>
    /// Linear scan that returns the first row with the given star, so with duplicate star values
    /// the later rows are never returned. Returns null when no row matches.
    /// </summary>
    public WSGeneralsStar GetPrototypeByStar(int star)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            WSGeneralsStar wsGeneralsStar = _prototypeList[i];
            if (wsGeneralsStar._star == star)
            {
                return wsGeneralsStar;
            }
        }

        return null;
    }

    public static WSGeneralsStarContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, the parser does not fetch external DTDs or entities that the text
        // refers to.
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

        WSGeneralsStarContainer container = new WSGeneralsStarContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSGeneralsStar proto = new WSGeneralsStar();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._star = WSXmlTools.XmlGetInt(el, "star");
            proto._costItemIds = WSXmlTools.XmlGetIntArray(el, "costItemIds");
            proto._costItemNums = WSXmlTools.XmlGetIntArray(el, "costItemNums");
            proto._costChipNum = WSXmlTools.XmlGetInt(el, "costChipNum");
            proto._costMoney = WSXmlTools.XmlGetInt(el, "costMoney");
            proto._attributes = WSXmlTools.XmlGetIntArray(el, "attributes");
            proto._openTalentCount = WSXmlTools.XmlGetInt(el, "talentNums");
            proto._limitGeneralsLevel = WSXmlTools.XmlGetInt(el, "limitLevel");
            // Example: rows with stars 1, 3, 2 leave _maxStar at 3, whatever order the rows come
            // in.
            if (proto._star> container._maxStar)
                container._maxStar = proto._star;
            container._prototypeList.Add(proto);
        }

        return container;
    }
}
