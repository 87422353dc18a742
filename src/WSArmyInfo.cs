using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

//--------------------------------------------------
// 兵种配置
//--------------------------------------------------
public class WSArmyInfo
{
    public ArmyType _armyType;
    public string[] _armyModel; // 我方士兵模型，按科技等级
    public string[] _armyModelEnemy; // 敌方士兵模型，按科技等级
    public int _teamNum; // 士兵数量
    public List<Vector3> _moveOffset = new List<Vector3>(); // 行军时每个士兵相对武将的位置
    public List<Vector3> _attackOffset = new List<Vector3>(); // 攻击时每个士兵相对武将的位置
    public float _attackRadiusAdvanceAdd; // 进阶阵型增加的攻击半径
    public float _searchRadiusAdvanceAdd; // 进阶阵型增加的寻路半径
    public int _pathForwardLength; // 突进路线长度
    public int _pathNormalLength; // 普通路线长度
    public int _pathLengthBeforeTurn; // 转向前的长度
    public int _pathTurnAngle; // 转向角度
    public int _pathTurnLength; // 转向后的长度

    /// <summary>
    /// The model of that tech level: level 0 takes the first path, and levels past the last path
    /// keep the last one. Empty when the list is empty.
    /// </summary>
    public string GetModelPath(string[] models, int techLevel)
    {
        if (models == null || models.Length == 0)
        {
            return string.Empty;
        }
        int index = Mathf.Clamp(techLevel, 0, models.Length - 1);
        return models[index];
    }
}

/// <summary>
/// One row per army type.
/// </summary>
public class WSArmyInfoContainer
{
    public List<WSArmyInfo> _prototypeList = new List<WSArmyInfo>();

    public WSArmyInfo GetPrototype(ArmyType armyType)
    {
        foreach (WSArmyInfo proto in _prototypeList)
        {
            if (proto._armyType == armyType)
            {
                return proto;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null on a missing asset or unparsable XML.
    /// </summary>
    public static WSArmyInfoContainer LoadData(TextAsset textAsset)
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

        WSArmyInfoContainer container = new WSArmyInfoContainer();
        XmlElement rootElement = xmlDoc["list"];
        foreach (XmlElement el in rootElement)
        {
            WSArmyInfo proto = new WSArmyInfo();
            proto._armyType = (ArmyType)WSXmlTools.XmlGetInt(el, "armyType");
            proto._armyModel = ReadModels(el, "armyModel");
            proto._armyModelEnemy = ReadModels(el, "armyModelEnemy");
            proto._teamNum = WSXmlTools.XmlGetInt(el, "teamNum");
            proto._moveOffset = ReadOffsets(el, "moveOffset");
            proto._attackOffset = ReadOffsets(el, "attackOffset");
            proto._attackRadiusAdvanceAdd = WSXmlTools.XmlGetFloat(el, "attackRadiusAdvanceAdd");
            proto._searchRadiusAdvanceAdd = WSXmlTools.XmlGetFloat(el, "searchRadiusAdvanceAdd");
            proto._pathForwardLength = WSXmlTools.XmlGetInt(el, "pathForwardLength");
            proto._pathNormalLength = WSXmlTools.XmlGetInt(el, "pathNormalLength");
            proto._pathLengthBeforeTurn = WSXmlTools.XmlGetInt(el, "pathLengthBeforeTurn");
            proto._pathTurnAngle = WSXmlTools.XmlGetInt(el, "pathTurnAngle");
            proto._pathTurnLength = WSXmlTools.XmlGetInt(el, "pathTurnLength");

            container._prototypeList.Add(proto);
        }

        return container;
    }

    /// <summary>
    /// Offsets are written "x,z;x,z" on the ground plane, one pair per soldier.
    /// </summary>
    private static List<Vector3> ReadOffsets(XmlElement el, string name)
    {
        List<Vector3> list = new List<Vector3>();
        foreach (Vector2 pos in WSXmlTools.XmlGetPosArray(el, name))
        {
            list.Add(new Vector3(pos.x, 0f, pos.y));
        }
        return list;
    }

    /// <summary>
    /// Model paths separated by ',', one per tech level.
    /// </summary>
    private static string[] ReadModels(XmlElement el, string name)
    {
        string str = WSXmlTools.XmlGetStr(el, name);
        if (str == null)
        {
            return new string[0];
        }
        return str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
