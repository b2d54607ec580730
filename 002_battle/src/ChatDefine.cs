/// <summary>
/// Enums for chat: message and private update events, hyperlink view kinds, prefab kinds, and
/// whether the chat view is unfolded, folded or destroyed.
/// </summary>
public enum ChatEvent
{
    MESSGAE_UPDATE,
    PRIVATE_UPDATE,
    PRIVATE_NAME_UPDATE,
    READ_SOMEONE_MSG,
    TEAM_UPDATE,
    CHAT_SEND_RESULT
}

public enum ChatHyperLinkViewType
{
    Emo,
    Hero,
    Item,
    Magic
}

internal enum ChatPrefabType
{
    SYSTEM,
    PRIVATE,
    INTERACTION,
    OTHER
}

public enum ChatViewState
{
    Destroy,    // 关闭界面
    Fold,       // 折叠
    UnFold      // 展开
}
