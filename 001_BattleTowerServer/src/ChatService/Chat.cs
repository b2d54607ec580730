/*
 * Declares the protobuf-net enums for chat: channel kinds, attachment kinds, a result code and
 * what a click on a message does. In eChatType the attributed members fix the numbers and the
 * unattributed ones are aliases, several of them for the same channel. Because aliases share a
 * value, a switch can hold only one of them per channel, and a channel number turned into text can
 * come back as any of its names.
 */
using ProtoBuf;
namespace ChatService
{
  [global::ProtoBuf.ProtoContract(Name=@"eChatType")]
  public enum eChatType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_WORLD", Value=1)]
    CHANNEL_WORLD = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_GROUP", Value=2)]
    CHANNEL_GROUP = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_PERSON", Value=3)]
    CHANNEL_PERSON = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"CHAT_TREASURE", Value=4)]
    CHAT_TREASURE = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_SYSTEM", Value=5)]
    CHANNEL_SYSTEM = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"CHAT_FRIEND", Value=6)]
    CHAT_FRIEND = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"CHAT_TEAM", Value=7)]
    CHAT_TEAM = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"CHAT_RANDOM_BOSS", Value=8)]
    CHAT_RANDOM_BOSS = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_TEAM", Value=9)]
    CHANNEL_TEAM = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"CHANNEL_INTER_CHAT", Value=10)]
    CHANNEL_INTER_CHAT = 10,
    // The names the client's files give the channels above, each with the number of the channel it stands for.
    ChatType_Person = CHANNEL_PERSON,
    ChatType_World = CHANNEL_WORLD,
    Cross = CHANNEL_INTER_CHAT,
    /// <summary>
    /// F, InteractionChat, Suona, Top and TopUp have numbers of their own (14, 20, 25, 31 and 32)
    /// and are not aliases of any channel above.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"F", Value=14)]
    F = 14,
    Faction = CHANNEL_GROUP,
    Group = CHANNEL_GROUP,
    Inter = CHANNEL_INTER_CHAT,
    /// <summary>
    /// Interact refers to InteractionChat before that member is declared, which C# allows inside an
    /// enum. Interact and Interaction are both 20.
    /// </summary>
    Interact = InteractionChat,
    Interaction = InteractionChat,
    [global::ProtoBuf.ProtoEnum(Name=@"InteractionChat", Value=20)]
    InteractionChat = 20,
    Personal = CHANNEL_PERSON,
    PersonalChat = CHANNEL_PERSON,
    Private = CHANNEL_PERSON,
    /// <summary>
    /// Public maps to the system channel, 5, not to the world channel.
    /// </summary>
    Public = CHANNEL_SYSTEM,
    [global::ProtoBuf.ProtoEnum(Name=@"Suona", Value=25)]
    Suona = 25,
    System = CHANNEL_SYSTEM,
    SystemMsg = CHANNEL_SYSTEM,
    /// <summary>
    /// Team, TeamChat and TeamRecruit are 9 (CHANNEL_TEAM), not 7 (CHAT_TEAM). A value of CHAT_TEAM
    /// does not compare equal to any of them.
    /// </summary>
    Team = CHANNEL_TEAM,
    TeamChat = CHANNEL_TEAM,
    TeamRecruit = CHANNEL_TEAM,
    [global::ProtoBuf.ProtoEnum(Name=@"Top", Value=31)]
    Top = 31,
    [global::ProtoBuf.ProtoEnum(Name=@"TopUp", Value=32)]
    TopUp = 32,
    World = CHANNEL_WORLD,
    WorldChat = CHANNEL_WORLD,
    ePrivateChannel = CHANNEL_PERSON,
  }
  
  /// <summary>
  /// Values run from 1 to 8, then 10, 11 and 16, so 9 and 12 to 15 have no name.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"eAttachItemType")]
  public enum eAttachItemType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"Emo", Value=1)]
    Emo = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"Item", Value=2)]
    Item = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"Hero", Value=3)]
    Hero = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"Magic", Value=4)]
    Magic = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"Treasure", Value=5)]
    Treasure = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"Friend", Value=6)]
    Friend = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"Team", Value=7)]
    Team = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"RandomBoss", Value=8)]
    RandomBoss = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"TeamBattleReport", Value=10)]
    TeamBattleReport = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"eAttachItem_GroupSecret", Value=11)]
    eAttachItem_GroupSecret = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"eAttachItem_TeamBattle", Value=16)]
    eAttachItem_TeamBattle = 16,
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"eChatResultType")]
  public enum eChatResultType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
    SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
    FAIL = 2,
  }
  
  /// <summary>
  /// None is 1, not 0, so an unset eClickEvent field is neither None nor any other named event.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"eClickEvent")]
  public enum eClickEvent
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"None", Value=1)]
    None = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"HeroPreview", Value=2)]
    HeroPreview = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"AddFriend", Value=3)]
    AddFriend = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"Hyperlink", Value=4)]
    Hyperlink = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"LOOKKPLAYER", Value=5)]
    LOOKKPLAYER = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"TEAM", Value=6)]
    TEAM = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"UNION", Value=7)]
    UNION = 7,
  }
}
