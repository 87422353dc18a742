/*
 * Loads the list of battle scene ids. The container has no lookup: LoadData fills _prototypeList
 * with one id per child of the list root, in file order, and callers choose from that list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 战斗场景
//--------------------------------------------------
public class WSSceneInfo
{
    public int _id;
}

/// <summary>
/// Battle scenes one is picked from at random.
/// </summary>
public class WSSceneInfoContainer
{
    /// <summary>
    /// The list stays empty when the list root has no children, so a caller choosing from it must
    /// handle a count of zero.
    /// </summary>
    public List<WSSceneInfo> _prototypeList = new List<WSSceneInfo>();

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSSceneInfoContainer LoadData(TextAsset textAsset)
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

        WSSceneInfoContainer container = new WSSceneInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSSceneInfo proto = new WSSceneInfo();
            // Only the id attribute is read.
            proto._id = WSXmlTools.XmlGetInt(el, "id");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
