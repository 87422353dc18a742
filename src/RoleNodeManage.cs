/*
 * Maps a RoleNodeType to one of the character's attachment transforms and to whether an attached
 * object follows it, returning the pair as a RoleNode.
 */
using UnityEngine;

/// <summary>
/// Result of GetRoleNode: the requested type, the transform it resolved to and the follow flag.
/// </summary>
public class RoleNode
{
    public RoleNodeType _type;
    public Transform _tranform;

    //是否跟随
    public bool _follow;

}

public class RoleNodeManage : MonoBehaviour
{
    //头部
    public Transform _head;
    public Transform _body;
    public Transform _hand_l;
    public Transform _hand_r;
    public Transform _foot;
    public Transform _armL;
    public Transform _armR;

    /// <summary>
    /// Each plain type and its FOLLOW_ counterpart share a transform and differ only in _follow.
    /// FOOT_STAY uses the foot without following, and the arm types exist only as following. For
    /// example, ROLE_NODE_FOLLOW_HAND_L returns _hand_l with _follow true.
    /// </summary>
    public RoleNode GetRoleNode(RoleNodeType type)
    {
        // A new RoleNode is made on every call, so callers never share one.
        RoleNode node = new RoleNode();
        Transform node_tranform = null;
        if (type == RoleNodeType.ROLE_NODE_HEAD)
        {
            node_tranform = _head;
            node._follow = false;
        }
        else if (type == RoleNodeType.ROLE_NODE_BODY)
        {
            node_tranform = _body;
            node._follow = false;
        }
        else if (type == RoleNodeType.ROLE_NODE_HAND_L)
        {
            node_tranform = _hand_l;
            node._follow = false;
        }
        else if (type == RoleNodeType.ROLE_NODE_HAND_R)
        {
            node_tranform = _hand_r;
            node._follow = false;
        }
        else if (type == RoleNodeType.ROLE_NODE_FOOT)
        {
            node_tranform = _foot;
            node._follow = false;
        }
        else if (type == RoleNodeType.ROLE_NODE_FOLLOW_HEAD)
        {
            node_tranform = _head;
            node._follow = true;
        }
        else if (type == RoleNodeType.ROLE_NODE_FOLLOW_BODY)
        {
            node_tranform = _body;
            node._follow = true;
        }
        else if (type == RoleNodeType.ROLE_NODE_FOLLOW_HAND_L)
        {
            node_tranform = _hand_l;
            node._follow = true;
        }
        else if (type == RoleNodeType.ROLE_NODE_FOLLOW_HAND_R)
        {
            node_tranform = _hand_r;
            node._follow = true;
        }
        else if (type == RoleNodeType.ROLE_NODE_FOLLOW_FOOT)
        {
            node_tranform = _foot;
            node._follow = true;
        }
        else if (type == RoleNodeType.FOOT_STAY)
        {
            node_tranform = _foot;
            node._follow = false;
        }
        else if (type == RoleNodeType.ARM_L_FOLLOW)
        {
            node_tranform = _armL;
            node._follow = true;
        }
        else if (type == RoleNodeType.ARM_R_FOLLOW)
        {
            node_tranform = _armR;
            node._follow = true;
        }
        
        // Returns null both for a type not listed above and for a listed type whose transform
        // field is unassigned, so callers must check the result.
        if (node_tranform == null)
            return null;

        node._type = type;
        node._tranform = node_tranform;
        return node;
    }

}
