/*
 * Loads the tavern draw table, where each row names a draw pool and how many cards one draw
 * yields. LoadData reads rows in file order. GetPrototypeByDrawType picks a row by both pool and
 * count, so a pool offering single and multi draws has one row per count.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 酒馆抽卡
//--------------------------------------------------
public class WSPubDrawInfo
{
    public int _id;
    public DrawType _drawType; // 抽卡池
    public int _drawNum; // 一次抽几张
}

public class WSPubDrawContainer
{
    public List<WSPubDrawInfo> _prototypeList = new List<WSPubDrawInfo>();

    /// <summary>
    /// The row of that pool drawing num cards at once; null when there is none.
    /// </summary>
    public WSPubDrawInfo GetPrototypeByDrawType(DrawType drawType, int num)
    {
        foreach (WSPubDrawInfo proto in _prototypeList)
        {
            // Both keys must match. Asking for a pool with a count it has no row for gives null,
            // even when the pool has other rows. On duplicates the first match wins.
            if (proto._drawType == drawType && proto._drawNum == num)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSPubDrawContainer LoadData(TextAsset textAsset)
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

        WSPubDrawContainer container = new WSPubDrawContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSPubDrawInfo proto = new WSPubDrawInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            // The pool comes from an int cast to DrawType, with no range check.
            proto._drawType = (DrawType)WSXmlTools.XmlGetInt(el, "drawType");
            proto._drawNum = WSXmlTools.XmlGetInt(el, "drawNum");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
