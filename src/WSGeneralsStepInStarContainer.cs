/*
 * Holds the step rows that sit inside each star level, looked up by the pair of star and step.
 * LoadData reads them from an XML text asset into one flat list. It returns null when the asset is
 * missing or the XML fails to parse. Otherwise each child element of the list root becomes one
 * WSGeneralsStepInStar, kept in file order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

//--------------------------------------------------
// 武将阶级配置
//--------------------------------------------------

public class WSGeneralsStepInStar
{
    public int _id; // 编号

    public int _star; // 升星索引

    public int _step; // 阶级索引

    /// <summary>
    /// Paired by index with _costItemNums, so entry i of each describes the same item cost.
    /// </summary>
    public int[] _costItemIds; // 道具花费id列表
    public int[] _costItemNums; // 道具花费数量列表

    public int[] _attributes; // 升阶之后增加的属性
}

public class WSGeneralsStepInStarContainer
{
    public List<WSGeneralsStepInStar> _prototypeList = new List<WSGeneralsStepInStar>();

    /// <summary>
    /// Both star and step must match. For example, a query for star 2, step 3 skips a row with star
    /// 2, step 1. The first match wins, and the result is null when none matches.
    /// </summary>
    public WSGeneralsStepInStar GetPrototypeByStarAndStep(int star, int step)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            WSGeneralsStepInStar wsGeneralsStepInStar = _prototypeList[i];
            if (wsGeneralsStepInStar._star == star && wsGeneralsStepInStar._step == step)
            {
                return wsGeneralsStepInStar;
            }
        }

        return null;
    }

    public static WSGeneralsStepInStarContainer LoadData(TextAsset textAsset)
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

        WSGeneralsStepInStarContainer container = new WSGeneralsStepInStarContainer();
        XmlElement rootElement = xmlDoc["list"];
        // Each child of the list root is cast to XmlElement, so a non-element child such as a
        // comment throws here, outside the try.
        foreach (XmlElement el in rootElement)
        {
            WSGeneralsStepInStar proto = new WSGeneralsStepInStar();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._star = WSXmlTools.XmlGetInt(el, "star");
            proto._step = WSXmlTools.XmlGetInt(el, "step");
            proto._costItemIds = WSXmlTools.XmlGetIntArray(el, "costItemIds");
            proto._costItemNums = WSXmlTools.XmlGetIntArray(el, "costItemNums");
            proto._attributes = WSXmlTools.XmlGetIntArray(el, "attributes");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
