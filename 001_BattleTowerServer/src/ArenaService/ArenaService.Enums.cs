/*
 * Declares the protobuf-net enums for arena requests and replies: the operation kind, the reply
 * outcome and which side of an arena line-up is meant. Each attribute's Name and Value repeat the
 * C# member and its number. The number is what a message carries, so renumbering a member changes
 * what the other end reads.
 */
using ProtoBuf;
namespace ArenaService
{
  [global::ProtoBuf.ProtoContract(Name=@"eArenaType")]
  public enum eArenaType
  {
    
    /// <summary>
    /// Unlike the other enums in this file, this one starts at 0, so an unset eArenaType field
    /// reads as GET_INFO rather than as an unnamed value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GET_INFO", Value=0)]
    GET_INFO = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_ENEMY", Value=1)]
    CHANGE_ENEMY = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_HERO", Value=2)]
    CHANGE_HERO = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_RECORD", Value=3)]
    ARENA_RECORD = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ENEMY_INFO", Value=4)]
    ENEMY_INFO = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CLEAR_TIME", Value=5)]
    CLEAR_TIME = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_FIGHT_PREPARE", Value=6)]
    ARENA_FIGHT_PREPARE = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_FIGHT_START", Value=7)]
    ARENA_FIGHT_START = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_FIGHT_FINISH", Value=8)]
    ARENA_FIGHT_FINISH = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SYNC_RECORD", Value=9)]
    SYNC_RECORD = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GET_PLACE", Value=10)]
    GET_PLACE = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GET_HURT_VALUE", Value=11)]
    GET_HURT_VALUE = 11,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BUY_TIMES", Value=12)]
    BUY_TIMES = 12,
    
    [global::ProtoBuf.ProtoEnum(Name=@"SCORE", Value=13)]
    SCORE = 13,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GET_REWARD", Value=14)]
    GET_REWARD = 14,
    
    [global::ProtoBuf.ProtoEnum(Name=@"HIS_RANK_REWARD_VIEW", Value=15)]
    HIS_RANK_REWARD_VIEW = 15,
    
    [global::ProtoBuf.ProtoEnum(Name=@"HIS_RANK_GET_REWARD", Value=16)]
    HIS_RANK_GET_REWARD = 16,
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"eArenaResultType")]
  public enum eArenaResultType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_SUCCESS", Value=1)]
    ARENA_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_FAIL", Value=2)]
    ARENA_FAIL = 2,
    /// <summary>
    /// This is a third outcome beside ARENA_SUCCESS and ARENA_FAIL, so a check that compares only
    /// against those two leaves value 3 unhandled.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Arena_Result_Close", Value=3)]
    Arena_Result_Close = 3,
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"ArenaEmbattleType")]
  public enum ArenaEmbattleType
  {
    
    /// <summary>
    /// ARENA_ATK and ARENA_DEFEND are 1 and 2, so 0, the default of an unset field, names neither
    /// side.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_ATK", Value=1)]
    ARENA_ATK = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_DEFEND", Value=2)]
    ARENA_DEFEND = 2
  }
  
}
