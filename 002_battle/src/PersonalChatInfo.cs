/// <summary>
/// 个人聊天信息
/// </summary>
class PersonalChatInfo
{
    public PersonalChatInfo() { }

    /// <summary>
    /// 玩家姓名
    /// </summary>
    public string Name { set; get; }

    /// <summary>
    /// 未读的数量
    /// </summary>
    public int UnreadCount { set; get; }

    /// <summary>
    /// 更新字段
    /// </summary>
    public long UpdateTime { set; get; }
}
