/*
 * Holds talent rows read from an XML text asset and finds them by id. LoadData parses the asset
 * into a new container and turns each child of the list root into one WSTalentInfo. GetPrototype
 * and GetTalentType then answer lookups by scanning _prototypeList. A talent's effect record is
 * not stored on the talent but fetched from the game's buff-effect container whenever
 * BuffEffectInfo is read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 天赋配置
//--------------------------------------------------
public class WSTalentInfo
{
    /// <summary>
    /// Key matched by GetPrototype; taken from the id value of each row.
    /// </summary>
    public int _id;
    public string _name;
    /// <summary>
    /// Cast straight from the row's integer, so a number with no named member is kept as that
    /// number.
    /// </summary>
    public WSTalentActionType _actionType;
    public int _buffId; // 触发的buff（WSBuffInfo），0为没有
    public int _effectId; // 表现（WSBuffEffectInfo）

    public string ShowName
    {
        get
        {
            return _name;
        }
    }

    /// <summary>
    /// Looked up on every access; null when _effectId has no effect record.
    /// </summary>
    public WSBuffEffectInfo BuffEffectInfo
    {
        get
        {
            return Game.getGame()._wsBuffEffectContainer.GetPrototype(_effectId);
        }
    }
}

public class WSTalentInfoContainer
{
    public List<WSTalentInfo> _prototypeList = new List<WSTalentInfo>();

    /// <summary>
    /// Linear scan in list order: with duplicate ids the first loaded row wins, and an unknown id
    /// gives null.
    /// </summary>
    public WSTalentInfo GetPrototype(int id)
    {
        foreach (WSTalentInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// None for a talent id with no row.
    /// </summary>
    public WSTalentActionType GetTalentType(int id)
    {
        WSTalentInfo proto = GetPrototype(id);
        if (proto == null)
        {
            return WSTalentActionType.None;
        }
        return proto._actionType;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSTalentInfoContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver the parser fetches no external DTDs or entities that the text refers
        // to.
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

        WSTalentInfoContainer container = new WSTalentInfoContainer();
        // Each child element of the list root becomes one talent, kept in file order.
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSTalentInfo proto = new WSTalentInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._name = WSXmlTools.XmlGetStr(el, "name");
            proto._actionType = (WSTalentActionType)WSXmlTools.XmlGetInt(el, "actionType");
            proto._buffId = WSXmlTools.XmlGetInt(el, "buffId");
            proto._effectId = WSXmlTools.XmlGetInt(el, "effectId");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
