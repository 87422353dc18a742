/*
 * Loads a level-to-soul table from XML and answers three questions about it. It gives the row for
 * one level, the total soul up to a level, and the highest level listed.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WSCardUpgradeSoul
{
    public int _lv;
    public int _soul;

    public WSCardUpgradeSoul() { }
}

public class WSCardUpgradeSoulContainer
{
    public List<WSCardUpgradeSoul> _prototypeList = new List<WSCardUpgradeSoul>();

    /// <summary>
    /// Returns the first row whose _lv equals lv. A miss logs a warning and returns null.
    /// </summary>
    public WSCardUpgradeSoul GetPrototype(int lv)
    {
        foreach (WSCardUpgradeSoul prototype in _prototypeList)
        {
            if (lv == prototype._lv)
            {
                return prototype;
            }
        }
        Debug.LogWarning("cannot find prototype : lv = " + lv);
        return null;
    }

    /// <summary>
    /// Sums _soul over every row whose _lv is at or below lv, whatever the row order. With rows
    /// (1,10), (2,20) and (3,30), lv 2 gives 30 and lv 0 gives 0.
    /// </summary>
    public int GetSoulCount(int lv)
    {
        int soul = 0;
        foreach (WSCardUpgradeSoul prototype in _prototypeList)
        {
            if (lv >= prototype._lv)
            {
                soul += prototype._soul;
            }
        }
        return soul;
    }

    /// <summary>
    /// Starts at 1, so an empty table, or one with only levels below 1, still reports 1.
    /// </summary>
    public int GetMaxLevel()
    {
        int maxLevel = 1;
        foreach (WSCardUpgradeSoul prototype in _prototypeList)
        {
            if (prototype._lv > maxLevel)
            {
                maxLevel = prototype._lv;
            }
        }
        return maxLevel;
    }


    /// <summary>
    /// A null asset or a parse failure returns null.
    /// </summary>
    public static WSCardUpgradeSoulContainer LoadData(TextAsset textAsset)
    {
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
        WSCardUpgradeSoulContainer container = new WSCardUpgradeSoulContainer();
        XmlElement xmlList = xmlDoc["list"];
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            WSCardUpgradeSoul info = new WSCardUpgradeSoul();
            info._lv = WSXmlTools.XmlGetInt(xmlElement, "level");
            info._soul = WSXmlTools.XmlGetInt(xmlElement, "soul");
            container._prototypeList.Add(info);
        }
        return container;
    }
}
