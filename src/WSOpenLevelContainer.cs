/*
 * Loads the table of lord levels needed to open each feature. LoadData reads one row per child of
 * the list root, pairing a WSOpenType with a level. GetLimitLevelByType returns the level of the
 * first row for a type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 功能开放等级
//--------------------------------------------------
public class WSOpenLevelInfo
{
    public WSOpenType _type;
    public int _level; // 开放所需君主等级
}

public class WSOpenLevelContainer
{
    public List<WSOpenLevelInfo> _prototypeList = new List<WSOpenLevelInfo>();

    /// <summary>
    /// 0, open from the start, for a feature with no row.
    /// </summary>
    public int GetLimitLevelByType(WSOpenType type)
    {
        // If the file has a type stored as 5 at level 12 and again at level 20, the answer for
        // that type is 12. A type absent from the file falls through to 0 below.
        foreach (WSOpenLevelInfo proto in _prototypeList)
        {
            if (proto._type == type)
            {
                return proto._level;
            }
        }

        return 0;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSOpenLevelContainer LoadData(TextAsset textAsset)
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

        WSOpenLevelContainer container = new WSOpenLevelContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSOpenLevelInfo proto = new WSOpenLevelInfo();
            // The int becomes a WSOpenType by a plain cast, so a number with no named member is
            // kept as is.
            proto._type = (WSOpenType)WSXmlTools.XmlGetInt(el, "type");
            proto._level = WSXmlTools.XmlGetInt(el, "level");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
