using UnityEngine;

public enum RoleNodeType
{
    /// <summary>
    /// Body nodes use 0 to 13; the follower entries mirror the main ones.
    /// </summary>
    ROLE_NODE_NULL              = 0,    //空类型
    ROLE_NODE_HEAD              = 1,    //头
    ROLE_NODE_BODY              = 2,    //身体
    ROLE_NODE_HAND_L            = 3,    //左手
    ROLE_NODE_HAND_R            = 4,    //右手
    ROLE_NODE_FOOT              = 5,    //脚
    ROLE_NODE_FOLLOW_HEAD       = 6,    //随从头
    ROLE_NODE_FOLLOW_BODY       = 7,    //随从身体
    ROLE_NODE_FOLLOW_HAND_L     = 8,    //随从左手
    ROLE_NODE_FOLLOW_HAND_R     = 9,    //随从右手
    ROLE_NODE_FOLLOW_FOOT       = 10,   //随从脚
    /// <summary>
    /// Values 11 to 13 extend the body nodes without the ROLE_NODE_ prefix.
    /// </summary>
    FOOT_STAY                   = 11,  //剑阵的脚
    ARM_L_FOLLOW                = 12,  //持剑的左手
    ARM_R_FOLLOW                = 13,  //持剑的右手
    
    /// <summary>
    /// Camera and target start at 100, so new body nodes fit below 100.
    /// </summary>
    ROLE_NODE_CAMERA            = 100,  //摄像机节点
    ROLE_NODE_TARGET            = 101,  //目标射击节点
    /// <summary>
    /// ROLE_NODE_COUNT is 102 and is not the number of entries.
    /// </summary>
    ROLE_NODE_COUNT             = 102,  //Node总数量
}
