/*
 * Keeps the WSRpgCityGate passed to Init in a public field.
 */
using UnityEngine;

public class CityGateManage : MonoBehaviour
{
    public WSRpgCityGate _gateInfo;

    public void Init(WSRpgCityGate gate)
    {
        _gateInfo = gate;
    }
}
