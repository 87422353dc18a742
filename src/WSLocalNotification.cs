/*
 * Loads the local notification schedule, where each row gives a type, a day offset, an hour, a
 * minute and a message. The container has no lookup, so callers walk _prototypeList, which keeps
 * the file's row order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 本地推送
//--------------------------------------------------
public class WSLocalNotification
{
    public int _type; // 2为登录提醒
    public int _dayAfter; // 几天后
    public int _hour;
    public int _minute;
    public string _message;
}

public class WSLocalNotificationContainer
{
    public List<WSLocalNotification> _prototypeList = new List<WSLocalNotification>();

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSLocalNotificationContainer LoadData(TextAsset textAsset)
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

        WSLocalNotificationContainer container = new WSLocalNotificationContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            // Every child of the list root becomes one notification, so the list length equals the
            // number of rows in the file.
            WSLocalNotification proto = new WSLocalNotification();
            proto._type = WSXmlTools.XmlGetInt(el, "type");
            proto._dayAfter = WSXmlTools.XmlGetInt(el, "dayAfter");
            // Hour and minute are stored as given; nothing here checks that they fall in 0–23 and
            // 0–59.
            proto._hour = WSXmlTools.XmlGetInt(el, "hour");
            proto._minute = WSXmlTools.XmlGetInt(el, "minute");
            proto._message = WSXmlTools.XmlGetStr(el, "message");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
