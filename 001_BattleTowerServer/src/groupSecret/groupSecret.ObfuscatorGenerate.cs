/*
 * Declares protobuf enums for the group secret feature: a position index, match request kinds, a
 * match state and general request kinds. Each member's ProtoEnum Value equals its C# constant and
 * is the wire number. GroupSecretIndex gives several names to the same number, so members with
 * different spellings compare equal.
 */
using System;
using ProtoBuf;

namespace groupSecret
{
    /// <summary>
    /// Only four numbers exist here: 1 (MAIN, _mid, middle), 2 (LEFT, _left, left), 3 (RIGHT,
    /// _right, right) and 4 (INVALID). Because names share values, ToString or Enum.GetName on 2
    /// returns just one of its three names, and .NET does not specify which one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupSecretIndex")]
    public enum GroupSecretIndex
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAIN", Value=1)]
      MAIN = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LEFT", Value=2)]
      LEFT = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RIGHT", Value=3)]
      RIGHT = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"INVALID", Value=4)]
      INVALID = 4,
      /// <summary>
      /// _left has the same value as LEFT, so a test such as idx == GroupSecretIndex._left is true
      /// for a value decoded from the wire as LEFT.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"_left", Value=2)]
      _left = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"_mid", Value=1)]
      _mid = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"_right", Value=3)]
      _right = 3,
      [global::ProtoBuf.ProtoEnum(Name=@"left", Value=2)]
      left = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"middle", Value=1)]
      middle = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"right", Value=3)]
      right = 3,
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MatchRequestType")]
    public enum MatchRequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SEARCHING_ENEMY", Value=1)]
      SEARCHING_ENEMY = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ATTACK_ENEMY_START", Value=2)]
      ATTACK_ENEMY_START = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ATTACK_ENEMY_END", Value=3)]
      ATTACK_ENEMY_END = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_REWARD", Value=4)]
      GET_REWARD = 4,
    }
    
    /// <summary>
    /// Match states 1 to 4. There is no zero member, so default(MatchSecretState) names none of
    /// them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MatchSecretState")]
    public enum MatchSecretState
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NON_BATTLE", Value=1)]
      NON_BATTLE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"IN_BATTLE", Value=2)]
      IN_BATTLE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"IN_ROB_PROTECT", Value=3)]
      IN_ROB_PROTECT = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"IN_MAX_ROB_COUNT", Value=4)]
      IN_MAX_ROB_COUNT = 4
    }
    
    /// <summary>
    /// Request kinds numbered 1 to 9 without gaps. GET_DEFEDN_REWARD has this spelling in both the
    /// C# name and the protobuf Name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestType")]
    public enum RequestType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"OPEN_MAIN_VIEW", Value=1)]
      OPEN_MAIN_VIEW = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CREATE_GROUP_SECRET", Value=2)]
      CREATE_GROUP_SECRET = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_GROUP_SECRET_REWARD", Value=3)]
      GET_GROUP_SECRET_REWARD = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_DEFEND_TEAM", Value=4)]
      CHANGE_DEFEND_TEAM = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"INVITE_MEMBER_DEFEND", Value=5)]
      INVITE_MEMBER_DEFEND = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_DEFEDN_REWARD", Value=6)]
      GET_DEFEDN_REWARD = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BUY_SECRET_KEY", Value=7)]
      BUY_SECRET_KEY = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"JOIN_SECRET_DEFEND", Value=8)]
      JOIN_SECRET_DEFEND = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GET_INVITE_SECRET_INFO", Value=9)]
      GET_INVITE_SECRET_INFO = 9,
    }
    
}
