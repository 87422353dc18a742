/*
 * Loads bulletin entries from an XML table and looks them up by id, returning the first match or
 * null. Each entry has an id, a priority and text content.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WSBulletinInfo
{
    public int _id;
    public int _priority;
    public string _content;

    public WSBulletinInfo()
    { }
}

public class WSBulletinInfoContainer
{
    public List<WSBulletinInfo> _prototypeList = new List<WSBulletinInfo>();

    public WSBulletinInfo GetPrototype(int id)
    {
        foreach (WSBulletinInfo prototype in _prototypeList)
        {
            if (id == prototype._id)
            {
                return prototype;
            }
        }
        return null;
    }

    /// <summary>
    /// The container is created only after the XML parses. A null asset or a parse failure returns
    /// null, and only the failure is logged.
    /// </summary>
    public static WSBulletinInfoContainer LoadData(TextAsset textAsset)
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

        XmlElement xmlList = xmlDoc["list"];
        WSBulletinInfoContainer container = new WSBulletinInfoContainer();
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            WSBulletinInfo info = new WSBulletinInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._content = WSXmlTools.XmlGetStr(xmlElement, "bulletinContent");
            // Content is trimmed of leading and trailing whitespace. Trim is called directly, so
            // bulletinContent must be present as a non-null string.
            info._content = info._content.Trim();
            info._priority = WSXmlTools.XmlGetInt(xmlElement, "priority");
            container._prototypeList.Add(info);
        }
        return container;
    }
}
