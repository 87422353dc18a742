/*
 * Loads a stage table of stage ids with their drop ids. One class serves two tables with the same
 * layout, so each table is read into its own container instance with LoadData. GetPrototype looks
 * a stage up by id within that instance only.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 关卡配置（普通关卡和精英关卡各一张表）
//--------------------------------------------------
public class WSStageInfo
{
    public int _id;
    /// <summary>
    /// Array read from the dropId column; its length follows the file row and may differ between
    /// stages.
    /// </summary>
    public int[] _dropID; // 掉落ID（WSDropInfo）
}

/// <summary>
/// Used for both the common and the elite stage tables, which share their layout.
/// </summary>
public class WSStageInfoContainer
{
    public List<WSStageInfo> _prototypeList = new List<WSStageInfo>();

    public WSStageInfo GetPrototype(int id)
    {
        foreach (WSStageInfo proto in _prototypeList)
        {
            // The first row with the id wins. A stage id that appears only in the other table
            // finds nothing here and gives null.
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
    public static WSStageInfoContainer LoadData(TextAsset textAsset)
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

        WSStageInfoContainer container = new WSStageInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSStageInfo proto = new WSStageInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._dropID = WSXmlTools.XmlGetIntArray(el, "dropId");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
