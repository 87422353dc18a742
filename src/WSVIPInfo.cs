using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// VIP特权
//--------------------------------------------------
public class WSVIPInfo
{
    public int _level; // VIP等级
    public int _buyCoinCount; // 每天可摇钱次数
    public int[] _coinCost; // 第n次摇钱的钻石花费，按次数排列

    /// <summary>
    /// Purchases whose price rises with the count bought today.
    /// </summary>
    public enum Func
    {
        Coin = 1, // 摇钱树
    }
}

/// <summary>
/// One row per VIP level in ascending order; the money tree reads the last row as the top level.
/// </summary>
public class WSVIPInfoContainer
{
    public List<WSVIPInfo> _prototypeList = new List<WSVIPInfo>();

    public WSVIPInfo GetPrototype(int level)
    {
        foreach (WSVIPInfo proto in _prototypeList)
        {
            if (proto._level == level)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Diamond price of the count-th purchase today (count starts at 1). Prices come from the
    /// highest VIP row, whose list is the longest; counts past its end pay its last price.
    /// 0 when the table or the list is empty.
    /// </summary>
    public int GetCostByCountWithFunc(int count, WSVIPInfo.Func func)
    {
        if (_prototypeList.Count == 0)
        {
            return 0;
        }
        WSVIPInfo top = _prototypeList[_prototypeList.Count - 1];
        int[] costs = null;
        switch (func)
        {
            case WSVIPInfo.Func.Coin:
                costs = top._coinCost;
                break;
        }
        if (costs == null || costs.Length == 0)
        {
            return 0;
        }
        int index = Mathf.Clamp(count - 1, 0, costs.Length - 1);
        return costs[index];
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSVIPInfoContainer LoadData(TextAsset textAsset)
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

        WSVIPInfoContainer container = new WSVIPInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSVIPInfo proto = new WSVIPInfo();
            proto._level = WSXmlTools.XmlGetInt(el, "level");
            proto._buyCoinCount = WSXmlTools.XmlGetInt(el, "buyCoinCount");
            proto._coinCost = WSXmlTools.XmlGetIntArray(el, "coinCost");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
