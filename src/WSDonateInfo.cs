/*
 * Loads donation rows from XML. Each row pairs a coin amount read from moneyCost with a donate
 * amount read from contirbuteValue. The container only exposes the list in file order and has no
 * id lookup.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WSDonateInfo
{
    public int _id;
    public int _coin;
    public int _donate;

    public WSDonateInfo()
    { }

}

public class WSDonateInfoContainer
{
    public List<WSDonateInfo> _prototypeList = new List<WSDonateInfo>();

    /// <summary>
    /// A null asset or unparseable text returns null, and the parse error is logged. Otherwise it
    /// builds one WSDonateInfo per child element.
    /// </summary>
    public static WSDonateInfoContainer LoadData(TextAsset textAsset)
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
        WSDonateInfoContainer container = new WSDonateInfoContainer();
        XmlElement xmlList = xmlDoc["list"];
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            WSDonateInfo info = new WSDonateInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._coin = WSXmlTools.XmlGetInt(xmlElement, "moneyCost");
            info._donate = WSXmlTools.XmlGetInt(xmlElement, "contirbuteValue");
            container._prototypeList.Add(info);
        }
        return container;
    }
}
