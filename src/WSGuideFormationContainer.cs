/*
 * Formation tutorial steps loaded from XML and grouped by stage. Each row puts a prompt on the
 * player's or the enemy's portrait and names the army and team types involved. It also lists the
 * enemy generals to show and carries text, a sound and an order. GetPrototypeList returns one
 * stage's rows sorted by order, ContainStage says whether a stage has any, and GetPrototype finds
 * a row by id. LoadData returns null for a missing asset or unparsable XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using ixteTro;

//--------------------------------------------------
// 布阵引导
//--------------------------------------------------
public class WSGuideFormationInfo
{
    public int _id; // 案例ID
    public int _stageId; // 关卡ID

    public bool _isEnemySide; // 是否显示在敌方头像上

    public Vector2 _selfPos; // 我方头像位置
    public ArmyType _selfArmyType; // 出兵位置
    public TeamType _selfTeamType; // 队伍类型

    /// <summary>
    /// Created with the row, so it is never null; LoadData appends the showGenerals ids to it.
    /// </summary>
    public List<int> _enemyGenerals = new List<int>(); // 敌方头像

    public string _intro; // 剧情描述
    /// <summary>
    /// Sort key used by GetPrototypeList among the rows of one stage.
    /// </summary>
    public int _order; // 序号
    public string _sound; // 声音文件名称

    public WSGuideFormationInfo()
    {
    }
};

public class WSGuideFormationContainer
{
    public List<WSGuideFormationInfo> _prototypeList = new List<WSGuideFormationInfo>();

    /// <summary>
    /// Uses the same stage match as GetPrototypeList but stops at the first hit and builds no list.
    /// </summary>
    public bool ContainStage(int stageId)
    {
        foreach (WSGuideFormationInfo proto in _prototypeList)
        {
            if (proto._stageId == stageId)
            {
                return true;
            }
        }

        return false;
    }

    public WSGuideFormationInfo GetPrototype(int id)
    {
        foreach (WSGuideFormationInfo proto in _prototypeList)
        {
            if (proto._id == id)
            {
                return proto;
            }
        }

        return null;
    }

    // 按照stageId找到当前关卡的引导条目
    public List<WSGuideFormationInfo> GetPrototypeList(int stageId)
    {
        List<WSGuideFormationInfo> formationList = new List<WSGuideFormationInfo>();
        foreach (WSGuideFormationInfo proto in _prototypeList)
        {
            if (proto._stageId == stageId)
            {
                formationList.Add(proto);
            }
        }
        // List.Sort is not stable, so rows of one stage with equal _order can come back in either
        // relative order. For example, orders 2, 1, 2 give the 1 first, then the two 2s in either
        // order.
        formationList.Sort(SortByOrder);
        return formationList;
    }

    private int SortByOrder(WSGuideFormationInfo a, WSGuideFormationInfo b)
    {
        return a._order.CompareTo(b._order);
    }

    public static WSGuideFormationContainer LoadData(TextAsset textAsset)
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

        WSGuideFormationContainer container = new WSGuideFormationContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSGuideFormationInfo proto = new WSGuideFormationInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._stageId = WSXmlTools.XmlGetInt(el, "stageId");
            // Only a side of 1 means the player's own side; 0, 2 or any other value puts the
            // prompt on the enemy side.
            int side = WSXmlTools.XmlGetInt(el, "side");
            if (side == 1)
            {
                proto._isEnemySide = false;
            }
            else
            {
                proto._isEnemySide = true;
            }

            // The position is stored as a Vector2 read from the position attribute.
            proto._selfPos = WSXmlTools.XmlGetPos(el, "position");
            proto._selfArmyType = (ArmyType)WSXmlTools.XmlGetInt(el, "army_type");
            proto._selfTeamType = (TeamType)WSXmlTools.XmlGetInt(el, "teamType");

            int[] arr = WSXmlTools.XmlGetIntArray(el, "showGenerals");
            for (int i = 0; i < arr.Length; i++)
            {
                proto._enemyGenerals.Add(arr[i]);
            }

            proto._intro = WSXmlTools.XmlGetStr(el, "text");
            proto._order = WSXmlTools.XmlGetInt(el, "order");
            proto._sound = WSXmlTools.XmlGetStr(el, "sound");

            container._prototypeList.Add(proto);
        }

        return container;
    }
};
