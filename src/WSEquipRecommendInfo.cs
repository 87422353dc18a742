/*
 * Loads the recommended-equipment table and picks a row for a general class and a lord level. Each
 * row holds a class, an inclusive level range and four item-table ids, one per slot. LoadData
 * reads them in file order, and GetRecommend returns the first row whose class matches and whose
 * range contains the level. Because the first match wins, overlapping ranges resolve to the
 * earlier row.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 推荐装备
//--------------------------------------------------
public class WSEquipRecommendInfo
{
    public GeneralType _generalType; // 武将职业
    public int _minLevel; // 君主等级下限（含）
    public int _maxLevel; // 君主等级上限（含）
    public int _weaponId; // 以下均为道具表ID
    public int _helmetId;
    public int _clothingId;
    public int _tokenId;
}

public class WSEquipRecommendContainer
{
    public List<WSEquipRecommendInfo> _prototypeList = new List<WSEquipRecommendInfo>();

    /// <summary>
    /// First row of this general class whose level range holds level; null when none does.
    /// </summary>
    public WSEquipRecommendInfo GetRecommend(int level, GeneralType gType)
    {
        foreach (WSEquipRecommendInfo proto in _prototypeList)
        {
            // Both bounds are inclusive. With rows 1–10 and 11–20 for the same class, level 10
            // picks the first row, 11 picks the second, and level 0 or 21 gets null. A row whose
            // _minLevel is above its _maxLevel never matches.
            if (proto._generalType == gType && proto._minLevel <= level && level <= proto._maxLevel)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSEquipRecommendContainer LoadData(TextAsset textAsset)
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

        WSEquipRecommendContainer container = new WSEquipRecommendContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSEquipRecommendInfo proto = new WSEquipRecommendInfo();
            // The class comes straight from an int cast, with no check that GeneralType names that
            // value.
            proto._generalType = (GeneralType)WSXmlTools.XmlGetInt(el, "generalType");
            proto._minLevel = WSXmlTools.XmlGetInt(el, "minLevel");
            proto._maxLevel = WSXmlTools.XmlGetInt(el, "maxLevel");
            proto._weaponId = WSXmlTools.XmlGetInt(el, "weaponId");
            proto._helmetId = WSXmlTools.XmlGetInt(el, "helmetId");
            proto._clothingId = WSXmlTools.XmlGetInt(el, "clothingId");
            proto._tokenId = WSXmlTools.XmlGetInt(el, "tokenId");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
