/*
 * Loads boss skill records from an XML table and finds them by id. Each record pairs a skill id
 * with a WSBossSkillConditionType and a min/max float range, plus animation and sound names.
 * WSBossInfo.InitData resolves its boss skill ids through GetPrototype, which returns the first
 * record with that id or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WSBossSkillInfo
{
    public int                                  _id;
    public int                                  _skillId;
    public WSBossSkillConditionType             _type;
    /// <summary>
    /// Bounds read from conditionValueMin and conditionValueMax.
    /// </summary>
    public float                                _min;
    public float                                _max;
    public string                               _animName;
    public string                               _sound;

}

public class WSBossSkillContainer
{
    public List<WSBossSkillInfo> _prototypeList = new List<WSBossSkillInfo>();

    public WSBossSkillInfo GetPrototype(int id)
    {
        foreach (WSBossSkillInfo prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }

        return null;
    }

    /// <summary>
    /// A null asset or unparseable text yields null; only the parse failure is logged.
    /// </summary>
    public static WSBossSkillContainer LoadData(TextAsset textAsset)
    {
        WSBossSkillContainer container = new WSBossSkillContainer();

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
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            WSBossSkillInfo info = new WSBossSkillInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._skillId = WSXmlTools.XmlGetInt(xmlElement, "skillId");
            // The stored integer is cast straight to the enum, so a number with no named member is
            // kept as that raw value.
            info._type = (WSBossSkillConditionType)WSXmlTools.XmlGetInt(xmlElement, "conditionType");
            info._min = WSXmlTools.XmlGetFloat(xmlElement, "conditionValueMin");
            info._max = WSXmlTools.XmlGetFloat(xmlElement, "conditionValueMax");
            info._animName = WSXmlTools.XmlGetStr(xmlElement, "animName");
            info._sound = WSXmlTools.XmlGetStr(xmlElement, "sound");

            container._prototypeList.Add(info);
        }
        return container;
    }
}
