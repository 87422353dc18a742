/*
 * Loads the NPC general table used for stage enemies and bosses. Each row is first filled by the
 * shared LoadBase, then marked as an NPC and given the NPC-only columns: a quality level, a boss
 * flag and a boss effect id. GetPrototype scans the list by general id.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// NPC武将配置
//--------------------------------------------------
public class WSGeneralNpcInfo : WSGeneralBaseInfo
{
    public ixteTro.OfficerQualityLevel _npcQualityLevel; // 品质
    public bool _isBoss;
    public int _bossEffectId; // Boss表现ID（WSBossEffectInfo）
}

/// <summary>
/// Enemy generals of stages and bosses; every row is marked _isNpc.
/// </summary>
public class WSGeneralNpcContainer
{
    public List<WSGeneralNpcInfo> _prototypeList = new List<WSGeneralNpcInfo>();

    public WSGeneralNpcInfo GetPrototype(int id)
    {
        foreach (WSGeneralNpcInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSGeneralNpcContainer LoadData(TextAsset textAsset)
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

        WSGeneralNpcContainer container = new WSGeneralNpcContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSGeneralNpcInfo proto = new WSGeneralNpcInfo();
            proto.LoadBase(el);
            // Set after LoadBase, so the flag is true for every row here whatever LoadBase left in
            // it.
            proto._isNpc = true;
            // The int is cast to the quality enum without a range check.
            proto._npcQualityLevel = (ixteTro.OfficerQualityLevel)WSXmlTools.XmlGetInt(el, "qualityLevel");
            proto._isBoss = WSXmlTools.XmlGetBool(el, "isBoss");
            // Read even when _isBoss is false. The id is only stored here, never checked against
            // the boss effect table.
            proto._bossEffectId = WSXmlTools.XmlGetInt(el, "bossEffectId");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
