/*
 * Drag-deployment tutorial rules loaded from XML and keyed by stage. Each row lists the board
 * positions a unit may be dragged to from a given army slot, plus an optional team requirement. It
 * also carries text and sound for the drag and team prompts. CheckCondition tests a player's move
 * against one row, while GetPrototype and ContainStage find the row for a stage. LoadData returns
 * null for a missing asset or unparsable XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;
using ixteTro;

//--------------------------------------------------
// 移动部署
//--------------------------------------------------
public class WSGuideFormationDragInfo
{
    public int _id; // 案例ID
    public int _stageId; // 关卡ID

    public ArmyType _armyType; // 出发位置
    /// <summary>
    /// Created with the row, so it is never null; LoadData appends each dragPosition entry to it.
    /// </summary>
    public List<Vector2> _dragPos = new List<Vector2>(); // 允许拖拽的位置
    public string _dragText; // 文本提示内容
    public string _dragSound; // 声音文件名称

    public TeamType _teamType; // 队伍
    public string _teamText; // 文本提示内容
    public string _teamSound; // 声音文件名称

    /// <summary>
    /// Passes only when pos equals one of the listed positions and the army type matches; the team
    /// matters only when one is set. For example, with _teamType INVALID, a listed position and a
    /// matching army pass for any team. With a set team, a different teamType fails.
    /// </summary>
    public bool CheckCondition(Vector2 pos, ArmyType armyType, TeamType teamType)
    {
        if (_dragPos.Contains(pos)
            && _armyType == armyType)
        {
            if (_teamType == TeamType.INVALID || _teamType == teamType)
            {
                return true;
            }
        }
        return false;
    }
}

public class WSGuideFormationDragContainer
{
    public List<WSGuideFormationDragInfo> _prototypeList = new List<WSGuideFormationDragInfo>();

    public bool ContainStage(int stageId)
    {
        foreach (WSGuideFormationDragInfo proto in _prototypeList)
        {
            if (proto._stageId == stageId)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Matches on _stageId rather than _id and returns the first row for that stage. Later rows of
    /// the same stage are never returned, and the result is null when the stage has none.
    /// </summary>
    public WSGuideFormationDragInfo GetPrototype(int stageId)
    {
        foreach (WSGuideFormationDragInfo proto in _prototypeList)
        {
            if (proto._stageId == stageId)
            {
                return proto;
            }
        }
        return null;
    }

    public static WSGuideFormationDragContainer LoadData(TextAsset textAsset)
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

        WSGuideFormationDragContainer container = new WSGuideFormationDragContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSGuideFormationDragInfo proto = new WSGuideFormationDragInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._stageId = WSXmlTools.XmlGetInt(el, "stageId");
            // Read from the armyType attribute, unlike the formation rows, which use army_type.
            proto._armyType = (ArmyType)WSXmlTools.XmlGetInt(el, "armyType");
            Vector2[] dragPos = WSXmlTools.XmlGetPosArray(el, "dragPosition");
            foreach (Vector2 pos in dragPos)
            {
                proto._dragPos.Add(pos);
            }
            proto._dragText = WSXmlTools.XmlGetStr(el, "dragText");
            proto._dragSound = WSXmlTools.XmlGetStr(el, "dragSound");
            proto._teamType = (TeamType)WSXmlTools.XmlGetInt(el, "teamType");
            proto._teamText = WSXmlTools.XmlGetStr(el, "teamText");
            proto._teamSound = WSXmlTools.XmlGetStr(el, "teamSound");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
