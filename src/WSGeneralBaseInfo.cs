using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// What player generals (WSGeneralInfo) and enemy generals (WSGeneralNpcInfo) share; a battle
/// unit is built from either.
/// </summary>
public class WSGeneralBaseInfo
{
    public int _id;
    public int _itemId; // 道具表ID
    public string _name;
    public string _icon;
    public string _model; // 模型路径
    public ArmyType _armyType; // 兵种
    public GeneralGender _gender;
    public int _troops; // 兵力
    public float _radius; // 碰撞半径
    public float _attackRadius; // 攻击半径
    public float _navMeshRadius; // 寻路半径
    public int _attackDirectionCount; // 可被围攻的方向数
    public int _activeSkill; // 主动技能ID
    public List<int> _unActiveSkillList = new List<int>(); // 天赋ID
    public string _soundSkill; // 技能音效
    public bool _isNpc; // NPC武将（即WSGeneralNpcInfo）

    public string ModelPath()
    {
        return _model;
    }

    /// <summary>
    /// Reads the shared columns of one row; _isNpc is left to the container.
    /// </summary>
    public void LoadBase(XmlElement el)
    {
        _id = WSXmlTools.XmlGetInt(el, "id");
        _itemId = WSXmlTools.XmlGetInt(el, "itemId");
        _name = WSXmlTools.XmlGetStr(el, "name");
        _icon = WSXmlTools.XmlGetStr(el, "icon");
        _model = WSXmlTools.XmlGetStr(el, "model");
        _armyType = (ArmyType)WSXmlTools.XmlGetInt(el, "armyType");
        _gender = (GeneralGender)WSXmlTools.XmlGetInt(el, "gender");
        _troops = WSXmlTools.XmlGetInt(el, "troops");
        _radius = WSXmlTools.XmlGetFloat(el, "radius");
        _attackRadius = WSXmlTools.XmlGetFloat(el, "attackRadius");
        _navMeshRadius = WSXmlTools.XmlGetFloat(el, "navMeshRadius");
        _attackDirectionCount = WSXmlTools.XmlGetInt(el, "attackDirectionCount");
        _activeSkill = WSXmlTools.XmlGetInt(el, "activeSkill");
        _unActiveSkillList = WSXmlTools.XmlGetIntList(el, "unActiveSkill");
        _soundSkill = WSXmlTools.XmlGetStr(el, "soundSkill");
    }
}
