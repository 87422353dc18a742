/// <summary>
/// Receives the object loaded by PGResouceManage's coroutine form of InstantiateRes.
/// </summary>
public class PGResultObject
{
    public UnityEngine.Object Obj;
}
