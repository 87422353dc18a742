/*
 * Loads enemy lineups, where each row places one NPC general on a formation cell with a march
 * route under a lineup id. LoadData reads rows in file order and converts the position column into
 * a BattleFormation. GetPrototypeListByStageId collects all rows that share a lineup id, which is
 * how one stage gets several units.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using ixteTro;

//--------------------------------------------------
// 关卡敌方阵容
//--------------------------------------------------
public class WSStageUnitInfo
{
    public int _id;
    /// <summary>
    /// Several rows share this value, one per unit. It is the key GetPrototypeListByStageId filters
    /// on, not a unique row id.
    /// </summary>
    public int _stageId; // 阵容ID：关卡ID，或Boss的stageUnitId
    public int _generalID; // NPC武将ID（WSGeneralNpcInfo）
    public BattleFormation _formation; // 格子位置
    public TeamType _teamType; // 出兵路线
}

public class WSStageUnitContainer
{
    public List<WSStageUnitInfo> _prototypeList = new List<WSStageUnitInfo>();

    /// <summary>
    /// A new list on each call, in file order; empty when the stage has no units.
    /// </summary>
    public List<WSStageUnitInfo> GetPrototypeListByStageId(int stageId)
    {
        // A fresh list is built each time, so a caller may add to or reorder it without touching
        // _prototypeList; the rows inside are the same objects.
        List<WSStageUnitInfo> list = new List<WSStageUnitInfo>();
        foreach (WSStageUnitInfo proto in _prototypeList)
        {
            if (proto._stageId == stageId)
            {
                list.Add(proto);
            }
        }
        return list;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSStageUnitContainer LoadData(TextAsset textAsset)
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

        WSStageUnitContainer container = new WSStageUnitContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSStageUnitInfo proto = new WSStageUnitInfo();
            proto._id = WSXmlTools.XmlGetInt(el, "id");
            proto._stageId = WSXmlTools.XmlGetInt(el, "stageId");
            proto._generalID = WSXmlTools.XmlGetInt(el, "generalId");
            // The cell is "x,y" on the formation grid.
            Vector2 pos = WSXmlTools.XmlGetPos(el, "position");
            // The casts truncate the floats: pos.x 2 and pos.y 3 give BattleFormation(2, 3), and a
            // value of 1.9 would become 1.
            proto._formation = new BattleFormation((int)pos.x, (int)pos.y);
            proto._teamType = (TeamType)WSXmlTools.XmlGetInt(el, "teamType");

            container._prototypeList.Add(proto);
        }

        return container;
    }
}
