/*
 * Stage definitions for group instances, loaded from XML into one flat list. Each stage names its
 * owning instance through _instanceId. GetPrototype finds a stage by its own id, while
 * GetStageList gathers all stages of one instance; WSGroupInstanceContainer.InitData uses it to
 * fill each instance. LoadData returns null on a missing asset or unparsable XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 副本配置
//--------------------------------------------------
public class WSGroupStage
{
    public int _id;
    /// <summary>
    /// Links the stage to WSGroupInstance._id; the loader does not check that such an instance
    /// exists.
    /// </summary>
    public int _instanceId;
    public int _bossId; // Boss ID

    public string _name;
    public string _icon;
    public string _intro;

    public WSGroupStage()
    {
    }
};

public class WSGroupStageContainer
{
    public List<WSGroupStage> _prototypeList = new List<WSGroupStage>();

    public WSGroupStageContainer()
    {
    }

    public WSGroupStage GetPrototype(int id)
    {
        // The first stage with the id wins if ids repeat; the result is null when none matches.
        foreach (WSGroupStage proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns a new list on every call, empty when no stage matches, in file order. Callers can
    /// keep or change it without touching _prototypeList.
    /// </summary>
    public List<WSGroupStage> GetStageList(int instanceId)
    {
        List<WSGroupStage> stageList = new List<WSGroupStage>();
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            WSGroupStage stage = _prototypeList[i];
            if (stage._instanceId == instanceId)
            {
                stageList.Add(stage);
            }
        }
        return stageList;
    }

    public static WSGroupStageContainer LoadData(TextAsset textAsset)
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

        WSGroupStageContainer container = new WSGroupStageContainer();
        // The root element must be named list. This lookup sits outside the try, so a document
        // with another root is not handled by the null return above.
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSGroupStage proto = new WSGroupStage();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._instanceId = WSXmlTools.XmlGetInt(el, "instanceId");
            proto._bossId = WSXmlTools.XmlGetInt(el, "bossId");
            proto._name = WSXmlTools.XmlGetStr(el, "name");
            proto._icon = WSXmlTools.XmlGetStr(el, "icon");
            proto._intro = WSXmlTools.XmlGetStr(el, "intro");

            container._prototypeList.Add(proto);
        }

        return container;
    }
};
