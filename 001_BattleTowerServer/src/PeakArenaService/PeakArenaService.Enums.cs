/*
 * Declares two protobuf-net enums: eArenaResultType with values 1 to 3, and eArenaType with values
 * from 0 to 36 with gaps. Each ProtoEnum Value is the number that gets serialized. A value that is
 * changed or reused no longer matches stored data or peers that use the old number.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace PeakArenaService {

  #region Enums
  /// <summary>
  /// No member is 0, so default(eArenaResultType), or a field never assigned, holds a value that
  /// names none of ARENA_SUCCESS, ARENA_FAIL or NOT_PEAK_ARENA_TIME.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"eArenaResultType")]
  public enum eArenaResultType {
    [global::ProtoBuf.ProtoEnum(Name = @"ARENA_SUCCESS", Value = 1)]
    ARENA_SUCCESS = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"ARENA_FAIL", Value = 2)]
    ARENA_FAIL = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"NOT_PEAK_ARENA_TIME", Value=3)]
    NOT_PEAK_ARENA_TIME = 3,
  }

  /// <summary>
  /// Values 0 to 10 are contiguous and 11 is unused; casting an int such as 11 to eArenaType still
  /// succeeds, giving a value that no member names.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"eArenaType")]
  public enum eArenaType {
    [global::ProtoBuf.ProtoEnum(Name = @"GET_DATA", Value = 0)]
    GET_DATA = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"CHANGE_ENEMY", Value = 1)]
    CHANGE_ENEMY = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"CHANGE_HERO", Value = 2)]
    CHANGE_HERO = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"ARENA_RECORD", Value = 3)]
    ARENA_RECORD = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"ENEMY_INFO", Value = 4)]
    ENEMY_INFO = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"CLEAR_TIME", Value = 5)]
    CLEAR_TIME = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"ARENA_FIGHT_PREPARE", Value = 6)]
    ARENA_FIGHT_PREPARE = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"ARENA_FIGHT_START", Value = 7)]
    ARENA_FIGHT_START = 7,
    [global::ProtoBuf.ProtoEnum(Name = @"ARENA_FIGHT_FINISH", Value = 8)]
    ARENA_FIGHT_FINISH = 8,
    [global::ProtoBuf.ProtoEnum(Name = @"SYNC_RECORD", Value = 9)]
    SYNC_RECORD = 9,
    [global::ProtoBuf.ProtoEnum(Name = @"GET_PLACE", Value = 10)]
    GET_PLACE = 10,
    [global::ProtoBuf.ProtoEnum(Name = @"SWITCH_OVER", Value = 12)]
    SWITCH_OVER = 12,
    [global::ProtoBuf.ProtoEnum(Name = @"BUY_CHALLENGE_COUNT", Value = 13)]
    BUY_CHALLENGE_COUNT = 13,
    [global::ProtoBuf.ProtoEnum(Name = @"FIGHT_CONTINUE", Value = 14)]
    FIGHT_CONTINUE = 14,
    [global::ProtoBuf.ProtoEnum(Name = @"GET_SCORE_REWARD_VIEW", Value = 15)]
    GET_SCORE_REWARD_VIEW = 15,
    [global::ProtoBuf.ProtoEnum(Name = @"GET_SCORE_REWARD", Value = 16)]
    GET_SCORE_REWARD = 16,
    [global::ProtoBuf.ProtoEnum(Name = @"GET_ALL_SCORE_REWARD", Value = 17)]
    GET_ALL_SCORE_REWARD = 17,
    [global::ProtoBuf.ProtoEnum(Name = @"GET_RECORD", Value = 18)]
    GET_RECORD = 18,
    [global::ProtoBuf.ProtoEnum(Name = @"GET_RECORD_DETAIL", Value = 19)]
    GET_RECORD_DETAIL = 19,
    [global::ProtoBuf.ProtoEnum(Name = @"GET_HURT_DETAIL", Value = 20)]
    GET_HURT_DETAIL = 20,
    /// <summary>
    /// From CHALLENGE on the numbers are sparse (23, 24, 26, 28, 36), leaving 21, 22, 25, 27 and 29
    /// to 35 unnamed, so Enum.IsDefined returns false for those numbers.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CHALLENGE", Value=23)]
    CHALLENGE = 23,
    [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_EMBATTLE", Value=24)]
    CHANGE_EMBATTLE = 24,
    [global::ProtoBuf.ProtoEnum(Name=@"COMPLETE_FIGHT", Value=26)]
    COMPLETE_FIGHT = 26,
    [global::ProtoBuf.ProtoEnum(Name=@"FIGHT_START", Value=28)]
    FIGHT_START = 28,
    /// <summary>
    /// REORDER_TEAM, at 36, is the largest value in this enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"REORDER_TEAM", Value=36)]
    REORDER_TEAM = 36,
  }

  #endregion
}

#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
