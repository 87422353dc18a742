/*
 * Parses a boss-effect XML table into a list of WSBossEffectInfo records and looks them up by id.
 * LoadData builds a new container from a TextAsset. GetPrototype scans that list in load order, so
 * the first record with a matching id wins and an unknown id gives null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WSBossEffectInfoContainer
{
    public List<WSBossEffectInfo> _prototypeList = new List<WSBossEffectInfo>();

    public WSBossEffectInfo GetPrototype(int id)
    {
        foreach (WSBossEffectInfo prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null without logging when the asset is null, and logs and returns null when the text
    /// is not well-formed XML. Every child of the list root is cast to XmlElement.
    /// </summary>
    public static WSBossEffectInfoContainer LoadData(TextAsset textAsset)
    {
        WSBossEffectInfoContainer container = new WSBossEffectInfoContainer();

        XmlDocument xmlDoc = new XmlDocument();
        try
        {
            if(null != textAsset)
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
            WSBossEffectInfo info = new WSBossEffectInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._bloodBg = WSXmlTools.XmlGetStr(xmlElement, "bloodBg");
            info._halo = WSXmlTools.XmlGetIntArray(xmlElement, "halo");
            // Only the value 1 sets _withArmy; 0, 2 or any other number leaves it false.
            int withArmyInt = WSXmlTools.XmlGetInt(xmlElement, "withArmy");
            if (withArmyInt == 1)
            {
                info._withArmy = true;
            }
            else
            {
                info._withArmy = false;
            }
            container._prototypeList.Add(info);
        }
        return container;
    }
}
