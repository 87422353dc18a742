using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 技能配置
//--------------------------------------------------
public class WSSkillInfo
{
    public int _id;
    public ixteTro.OfficerQualityLevel _qualityLevel; // 从这个品质起使用本行
    public int _morale; // 释放所需士气
    public string _describe2; // 无目标时的提示
    public WSSkillTargetType _targetType; // 目标范围
    public float _param2; // 目标范围半径，0为单体
    public WSSkillTargetType2 _param3; // 目标筛选
    public float _param4; // 筛选后的范围半径，0为单体
}

/// <summary>
/// A skill can have several rows, one per quality level it improves at.
/// </summary>
public class WSSkillInfoContainer
{
    public List<WSSkillInfo> _prototypeList = new List<WSSkillInfo>();

    /// <summary>
    /// First row of this skill in file order, whatever its quality; null when absent.
    /// </summary>
    public WSSkillInfo GetPrototype(int id)
    {
        foreach (WSSkillInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// The row of this skill with the highest quality level not above qLevel, so a skill with a
    /// single row serves every quality; null when the skill has no such row.
    /// </summary>
    public WSSkillInfo GetPrototype(int id, ixteTro.OfficerQualityLevel qLevel)
    {
        WSSkillInfo result = null;
        foreach (WSSkillInfo proto in _prototypeList)
        {
            if (proto._id == id && proto._qualityLevel <= qLevel)
            {
                if (result == null || proto._qualityLevel > result._qualityLevel)
                {
                    result = proto;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSSkillInfoContainer LoadData(TextAsset textAsset)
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

        WSSkillInfoContainer container = new WSSkillInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSSkillInfo proto = new WSSkillInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._qualityLevel = (ixteTro.OfficerQualityLevel)WSXmlTools.XmlGetInt(el, "qualityLevel");
            proto._morale = WSXmlTools.XmlGetInt(el, "morale");
            proto._describe2 = WSXmlTools.XmlGetStr(el, "describe2");
            proto._targetType = (WSSkillTargetType)WSXmlTools.XmlGetInt(el, "targetType");
            proto._param2 = WSXmlTools.XmlGetFloat(el, "param2");
            proto._param3 = (WSSkillTargetType2)WSXmlTools.XmlGetInt(el, "param3");
            proto._param4 = WSXmlTools.XmlGetFloat(el, "param4");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
