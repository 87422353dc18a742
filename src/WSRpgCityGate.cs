using UnityEngine;

/// <summary>
/// A town gate: where it stands and which city it leads to.
/// </summary>
public class WSRpgCityGate
{
    public Vector3 _position;
    public int _targetGateId; // 通往的主城ID（WSRpgCityInfo）
}
