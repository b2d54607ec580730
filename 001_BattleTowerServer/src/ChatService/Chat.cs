using ProtoBuf;
namespace ChatService
{
  /// <summary>
  /// CHAT_TEAM (7) and CHANNEL_TEAM (9) are different codes. The CHAT_ and CHANNEL_ prefixes do not
  /// pair up by number, so always match on the exact value.
  /// </summary>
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
    CHANNEL_INTER_CHAT = 10
  }
  
  /// <summary>
  /// Values do not line up with eChatType: Treasure is 5 here, while CHAT_TREASURE is 4. Casting
  /// one enum to the other gives the wrong member, so map between them explicitly.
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
    RandomBoss = 8
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"eChatResultType")]
  public enum eChatResultType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
    SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
    FAIL = 2
  }
  
  /// <summary>
  /// None is 1, not 0, so an unset click event does not equal None.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"eClickEvent")]
  public enum eClickEvent
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"None", Value=1)]
    None = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"HeroPreview", Value=2)]
    HeroPreview = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"AddFriend", Value=3)]
    AddFriend = 3
  }
}
