using ProtoBuf;
using UnityEngine;

/// <summary>
/// 操作法宝、法宝信息、法宝系统，法宝培养物品
/// </summary>
enum MagicViewEvent
{
    NORMAL_CHANGE_MAGIC,//切换法宝
    TEAM_CHANGE_MAGIC,//切换队伍时，刷新操作界面法宝
    MAGIC_FORGE,//法宝锻造
}
