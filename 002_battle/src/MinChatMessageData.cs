/// <summary>
/// 迷你聊天消息数据
/// </summary>
class MinChatMessageData
{
	public MinChatMessageData()
	{

	}

	/// <summary>
	/// 消息数据
	/// </summary>
	public ChatService.ChatMessageData MsgData
	{
		get;
		set;
	}

	/// <summary>
	/// 聊天频道
	/// </summary>
	public ChatService.eChatType ChatType
	{
		get;
		set;
	}
}
