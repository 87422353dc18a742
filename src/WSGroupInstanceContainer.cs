/*
 * Group instance definitions. LoadData reads id, name, icon and intro from XML, and InitData later
 * attaches each instance's stages from the game's stage container. Call order matters: _stageList
 * stays empty after LoadData until InitData runs. InitData needs the stage container on
 * Game.getGame() to be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;

public class WSGroupInstance
{
    public int _id;
    public string _name;
    public string _icon;
    public string _intro;

    /// <summary>
    /// Only the reference is readonly; InitData clears and refills its contents in place.
    /// </summary>
    public readonly List<WSGroupStage> _stageList = new List<WSGroupStage>();

    public WSGroupInstance()
    {
    }
};

public class WSGroupInstanceContainer
{
    public List<WSGroupInstance> _prototypeList = new List<WSGroupInstance>();

    public WSGroupInstanceContainer()
    {
    }

    /// <summary>
    /// Linear scan by id; the first match wins on duplicates, and the result is null when the id is
    /// absent.
    /// </summary>
    public WSGroupInstance GetPrototype(int id)
    {
        foreach (WSGroupInstance proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    public static WSGroupInstanceContainer LoadData(TextAsset textAsset)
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

        WSGroupInstanceContainer container = new WSGroupInstanceContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSGroupInstance proto = new WSGroupInstance();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._name = WSXmlTools.XmlGetStr(el, "name");
            proto._icon = WSXmlTools.XmlGetStr(el, "icon");
            proto._intro = WSXmlTools.XmlGetStr(el, "intro");

            container._prototypeList.Add(proto);
        }

        return container;
    }

    /// <summary>
    /// Clearing each list first means a second InitData call replaces the stages rather than
    /// appending duplicates.
    /// </summary>
    public void InitData()
    {
        WSGroupStageContainer container = Game.getGame()._wsGroupStageContainer;
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            WSGroupInstance groupInstance = _prototypeList[i];
            groupInstance._stageList.Clear();
            List<WSGroupStage> stageList = container.GetStageList(groupInstance._id);
            // Stages keep the order they have in the stage file. GetRange over the full count
            // copies the list of references, not the stage objects.
            groupInstance._stageList.AddRange(stageList.GetRange(0, stageList.Count));
        }
    }
};
