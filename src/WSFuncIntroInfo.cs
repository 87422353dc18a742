/*
 * Loads the feature-intro table, which maps an id to the id of the talk that introduces the
 * feature. LoadData reads each child of the list root into a row in file order, and GetPrototype
 * finds a row by id.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 功能介绍
//--------------------------------------------------
public class WSFuncIntroInfo
{
    public int _id;
    public int _talkId; // 介绍对话ID
}

public class WSFuncIntroContainer
{
    public List<WSFuncIntroInfo> _prototypeList = new List<WSFuncIntroInfo>();

    /// <summary>
    /// On duplicate ids the first match in file order wins; the result is null when no row has the
    /// id.
    /// </summary>
    public WSFuncIntroInfo GetPrototype(int id)
    {
        foreach (WSFuncIntroInfo proto in _prototypeList)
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
    public static WSFuncIntroContainer LoadData(TextAsset textAsset)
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

        WSFuncIntroContainer container = new WSFuncIntroContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSFuncIntroInfo proto = new WSFuncIntroInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            // The talk id is stored as read; nothing here checks that such a talk exists.
            proto._talkId = WSXmlTools.XmlGetInt(el, "talkId");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
