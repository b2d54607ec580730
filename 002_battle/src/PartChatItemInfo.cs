/// <summary>
/// IPartChatItem read from one chat message: the sender's details, the channel's mark, the text
/// and the time. A message without sender info gives empty details.
/// </summary>
class PartChatItemInfo : IPartChatItem
{
    /// <summary>
    /// Null until InitData runs; every getter checks it, so calls before InitData give empty values
    /// rather than throwing.
    /// </summary>
    private ChatService.ChatMessageData msgData;
    private ChatService.eChatType chatType;

    /// <summary>
    /// Can be called again to point the same object at another message; nothing else is held.
    /// </summary>
    public void InitData(ChatService.ChatMessageData msgData, ChatService.eChatType chatType)
    {
        this.msgData = msgData;
        this.chatType = chatType;
    }

    /// <summary>
    /// Null when either the message or its sender info is missing; the getters below turn that into
    /// empty strings and zero.
    /// </summary>
    private ChatService.MessageUserInfo Sender
    {
        get { return msgData == null ? null : msgData.sendMessageUserInfo; }
    }

    public string GetHeadIcon() { return Sender == null ? string.Empty : Sender.headImage; }
    public string GetHeadBox() { return Sender == null ? string.Empty : Sender.headbox; }
    public string GetPlayerName() { return Sender == null ? string.Empty : Sender.userName; }
    public int GetPlayerLevel() { return Sender == null ? 0 : Sender.level; }
    public string GetCareerType() { return Sender == null ? string.Empty : Sender.career; }
    /// <summary>
    /// Depends only on the chat type, so this gives a mark even when no message is set.
    /// </summary>
    public string GetChannelMark() { return ChatUtils.GetChatChannelMark(chatType); }
    public string GetFashionIcon() { return Sender == null ? string.Empty : Sender.fashionIcon; }
    public int GetVipLevel() { return Sender == null ? 0 : Sender.vipLevel; }
    public string GetChatMessage() { return msgData == null ? string.Empty : msgData.message; }
    public long GetTime() { return msgData == null ? 0 : msgData.time; }
    public int GetZoneId() { return Sender == null ? 0 : Sender.zoneId; }
}
