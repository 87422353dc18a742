using UnityEngine;

/// <summary>
/// The retreat line of a general (撤离线). GeneralManage keeps a slot for it; nothing draws one in
/// this client.
/// </summary>
public class ActionDrawLine : MonoBehaviour
{
}
