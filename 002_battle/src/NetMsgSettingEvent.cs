/// <summary>
/// 网络消息事件
/// </summary>
public enum NetMsgSettingEvent
{
    /// <summary>
    /// Settings changes received over the network.
    /// </summary>
    HeadInfoChange,         //头像变化
    NameChange              //改名字
}
