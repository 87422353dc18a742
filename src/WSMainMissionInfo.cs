using UnityEngine;

/// <summary>
/// One step of the main mission line: talk to NPC _typeParam, or win stage _typeParam.
/// </summary>
public class WSMainMissionInfo
{
    public int _id;
    public string _name;
    public WSMissionType _type;
    public int _typeParam; // 对话NPC ID（WS3dNpcInfo）或关卡ID
    public int _talk1; // 布阵前对话，0为没有
    public int _talk2; // 战斗开始对话，0为没有
    public int _talk3; // 战斗结束对话，0为没有
}
