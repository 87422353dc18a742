/*
 * Loads boss definitions from an XML table and links each boss to its skill records.
 * WSBossInfoContainer.LoadData fills the raw fields from one element per boss, including the list
 * of skill ids. InitData on the container then walks every boss and resolves those ids against the
 * game's boss-skill container. The skill container therefore has to be loaded before InitData
 * runs, or no skills are attached. Lookups by id scan the list and return the first match or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WSBossInfo
{
    public int _id;
    public string _icon;
    public string _iconHead;
    public string _model;
    public string _name;
    public int _level;
    public int _levelLimit;
    public string _intro;
    public int _teamLimit;
    public int _cardLimit;
    public int _onePlayerCardLimit;
    public List<int> _skillList;
    public bool _sameSocietyOnly;
    public int _sceneId;
    public int _power;
    public int _stageUnitId;
    public List<int> _baseDropIds;
    public List<int> _displayDropIds;
    public int _strengthCost;
    public string _bossInfo;
    /// <summary>
    /// Filled only by InitData, so it is empty straight after LoadData.
    /// </summary>
    public List<WSBossSkillInfo> _skillInfoList = new List<WSBossSkillInfo>();

    /// <summary>
    /// Rebuilds _skillInfoList from _skillList in the same order. Clear lets this run more than
    /// once without duplicating entries. Ids the skill container cannot find are skipped, so the
    /// result can be shorter than _skillList.
    /// </summary>
    public void InitData()
    {
        _skillInfoList.Clear();
        foreach (int skillId in _skillList)
        {
            WSBossSkillInfo wsBossSkillInfo = Game.getGame()._wsBossSkillContainer.GetPrototype(skillId);
            if (null != wsBossSkillInfo)
            {
                _skillInfoList.Add(wsBossSkillInfo);
            }
        }
    }
}

public class WSBossInfoContainer
{
    public List<WSBossInfo> _prototypeList = new List<WSBossInfo>();

    public WSBossInfo GetPrototype(int id)
    {
        foreach (WSBossInfo prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null if the asset is null or its text fails to parse; only the parse error is
    /// logged. Otherwise each child element of the list root becomes one WSBossInfo, in file order.
    /// </summary>
    public static WSBossInfoContainer LoadData(TextAsset textAsset)
    {
        WSBossInfoContainer container = new WSBossInfoContainer();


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
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            WSBossInfo info = new WSBossInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._icon = WSXmlTools.XmlGetStr(xmlElement,"icon");
            info._iconHead = WSXmlTools.XmlGetStr(xmlElement, "iconhead");
            info._model = WSXmlTools.XmlGetStr(xmlElement, "model");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            info._icon = WSXmlTools.XmlGetStr(xmlElement, "icon");
            info._level = WSXmlTools.XmlGetInt(xmlElement, "level");
            info._levelLimit = WSXmlTools.XmlGetInt(xmlElement, "limitLevel");
            info._intro = WSXmlTools.XmlGetStr(xmlElement, "intro");
            info._teamLimit = WSXmlTools.XmlGetInt(xmlElement, "teamLimit");
            info._cardLimit = WSXmlTools.XmlGetInt(xmlElement, "cardLimit");
            info._onePlayerCardLimit = WSXmlTools.XmlGetInt(xmlElement, "OnePlayerCardLimit");
            // The skill, baseDropId and dropDisplay attributes are read as lists of ints. The
            // skill list is what InitData later resolves into skill records.
            info._skillList = WSXmlTools.XmlGetIntList(xmlElement, "skill");
            info._sameSocietyOnly = WSXmlTools.XmlGetBool(xmlElement, "sameSocietyOnly");
            info._sceneId = WSXmlTools.XmlGetInt(xmlElement, "sceneId");
            info._power = WSXmlTools.XmlGetInt(xmlElement, "power");
            info._stageUnitId = WSXmlTools.XmlGetInt(xmlElement, "stageUnitId");
            info._baseDropIds = WSXmlTools.XmlGetIntList(xmlElement, "baseDropId");
            info._displayDropIds = WSXmlTools.XmlGetIntList(xmlElement, "dropDisplay");
            info._strengthCost = WSXmlTools.XmlGetInt(xmlElement, "costStrength");
            info._bossInfo = WSXmlTools.XmlGetStr(xmlElement, "bossInfo");

            container._prototypeList.Add(info);
        }
        return container;
    }

    /// <summary>
    /// Must run after the boss-skill container is populated.
    /// </summary>
    public void InitData()
    {
        foreach (WSBossInfo prototype in _prototypeList)
        {
            prototype.InitData();
        }
    }
}
