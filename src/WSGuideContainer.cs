/*
 * Tutorial guide definitions loaded from XML. Each row gives the guide's type and how strictly it
 * is enforced, plus the level, stage, guide and NPC values named in its need fields. It also gives
 * the feature intro page it opens and an opening text with its sound. LoadData returns null for a
 * missing asset or unparsable XML, and GetPrototype looks rows up by id.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 新手引导
//--------------------------------------------------
public class WSGuideInfo
{
    public int _id; // 组ID
    public WSGuideType _type; // 类型
    public WSGuideForceType _force; // 强制性质
    public int _needLevel; // 指定等级
    public int _needStage; // 指定关卡
    public int _needGuide; // 指定新手引导ID
    public int _needNpcId; // 对话Npc
    public int _functionIntroId; // 开启的功能介绍页ID
    /// <summary>
    /// Opening text and its sound, read from the txt and sound attributes rather than attributes
    /// named after these fields.
    /// </summary>
    public string _talkBegin;
    public string _talkBeginSound;

    public WSGuideInfo()
    {
    }
};

public class WSGuideContainer
{
    public List<WSGuideInfo> _prototypeList = new List<WSGuideInfo>();

    public WSGuideContainer()
    {
    }

    /// <summary>
    /// Linear scan by id; the first match wins on duplicates, and the result is null when the id is
    /// absent.
    /// </summary>
    public WSGuideInfo GetPrototype(int id)
    {
        foreach (WSGuideInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    public static WSGuideContainer LoadData(TextAsset textAsset)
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

        WSGuideContainer container = new WSGuideContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSGuideInfo proto = new WSGuideInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            // The integer is cast straight to the enum, so a value with no named member is kept as
            // a raw number rather than rejected.
            proto._type = (WSGuideType)WSXmlTools.XmlGetInt(el, "type");
            proto._force = (WSGuideForceType)WSXmlTools.XmlGetInt(el, "force");
            proto._needLevel = WSXmlTools.XmlGetInt(el, "needLevel");
            proto._needStage = WSXmlTools.XmlGetInt(el, "needStage");
            proto._needGuide = WSXmlTools.XmlGetInt(el, "needGuide");
            proto._needNpcId = WSXmlTools.XmlGetInt(el, "needNpcId");
            proto._functionIntroId = WSXmlTools.XmlGetInt(el, "functionIntroId");
            proto._talkBegin = WSXmlTools.XmlGetStr(el, "txt");
            proto._talkBeginSound = WSXmlTools.XmlGetStr(el, "sound");

            container._prototypeList.Add(proto);
        }

        return container;
    }
};
