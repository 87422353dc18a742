/*
 * Plain data record for one unit on the formation screen, linking its ids, grid cell, pooled model
 * and selection state.
 */
using UnityEngine;

public class FormatUnit
{
	public long _unitGid;
    public int _unitID;
    public string _name;
    public string _goPath;
    public BattleFormation _formation;
    public FormatModel _model;

    //是否被选中
    public bool _select;
    public ixteTro.TeamType _rushType;
    public int _level;
    public ixteTro.OfficerQualityLevel _qLevel;
    public WSGeneralInfo _baseGeneralInfo;

    public string Name
    {
        get
        {
            // Needs _baseGeneralInfo, which only the own-side Show in UIFormationItem fills.
            return _baseGeneralInfo._name + Global.GetGeneralsNameSuffix(_qLevel);
        }
    }
}
