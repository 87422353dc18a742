/*
 * Loads combo skill records from XML. Each record ties a skill id to a set of general ids, plus an
 * icon, model path, group and sound. GetPrototypeList collects the combos a given general takes
 * part in, and GetPrototype finds one combo by id. Each record fetches its skill data from the
 * game's skill container on first use.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSComboSkillInfo
{
    public int _id;
    public string _icon;
    public int _skillId;
    public int[] _generalIds;
    public string _modelPath;
    public int _group;
    public string _sound;

    private WSSkillInfo _privateSkillInfo;
    /// <summary>
    /// Caches the WSSkillInfo it looks up. If the lookup returns null, nothing is cached and the
    /// next read tries again.
    /// </summary>
    public WSSkillInfo _skillInfo
    {
        get
        {
            if (_privateSkillInfo == null)
            {
                _privateSkillInfo = Game.getGame()._wsSkillInfoContainer.GetPrototype(_skillId);
            }
            return _privateSkillInfo;
        }
    }

    public string ModelPath()
    {
        return _modelPath;
    }
}
public class WSComboSkillInfoContainer
{
    public List<WSComboSkillInfo> _prototypeList = new List<WSComboSkillInfo>();
    /// <summary>
    /// Returns a new list of every combo whose _generalIds contains gId, in load order, or an empty
    /// list if none match. The break stops a combo being added twice when the id repeats in its
    /// array.
    /// </summary>
    public List<WSComboSkillInfo> GetPrototypeList(int gId)
    {
        List<WSComboSkillInfo> lst = new List<WSComboSkillInfo>();
        foreach (WSComboSkillInfo combo in _prototypeList)
        {
            foreach (int comboGeneralId in combo._generalIds)
            {
                if (comboGeneralId == gId)
                {
                    lst.Add(combo);
                    break;
                }

            }
        }
        return lst;
    }
    public WSComboSkillInfo GetPrototype(int id)
    {
        foreach (WSComboSkillInfo prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }

        return null;
    }

    /// <summary>
    /// A null asset or unparseable text yields null.
    /// </summary>
    public static WSComboSkillInfoContainer LoadData(TextAsset textAsset)
    {
        WSComboSkillInfoContainer container = new WSComboSkillInfoContainer();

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
        WSComboSkillInfo info;
        foreach (System.Xml.XmlElement xmlElement in xmlList)
        {
            info = new WSComboSkillInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._icon = WSXmlTools.XmlGetStr(xmlElement, "icon");
            info._skillId = WSXmlTools.XmlGetInt(xmlElement, "skillId");
            info._generalIds = WSXmlTools.XmlGetIntArray(xmlElement, "generalIds");
            // The model path field is read from the xmlPath attribute.
            info._modelPath = WSXmlTools.XmlGetStr(xmlElement, "xmlPath");
            info._group = WSXmlTools.XmlGetInt(xmlElement, "group");
            info._sound = WSXmlTools.XmlGetStr(xmlElement, "sound");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
