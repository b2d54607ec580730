using FRP;

/// <summary>
/// 好友消息事件
/// </summary>
public enum FriendMessageEvent
{
    DataChanged,//好友数据变化
}
