/*
 * Declares two protobuf-net enums, ArenaPrivilegeNames and CopyPrivilegeNames, each with six
 * members numbered 1 to 6. The numbers overlap, so the same integer means a different member
 * depending on which enum it is read as.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace Privilege {

  #region Enums
  /// <summary>
  /// Members 1 to 4 use lower camel case and members 5 and 6 upper camel case; each ProtoEnum Name
  /// repeats the member's spelling exactly.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"ArenaPrivilegeNames")]
  public enum ArenaPrivilegeNames {
    [global::ProtoBuf.ProtoEnum(Name = @"arenaMaxCount", Value = 1)]
    arenaMaxCount = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"isAllowResetArena", Value = 2)]
    isAllowResetArena = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"arenaRewardAdd", Value = 3)]
    arenaRewardAdd = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"arenaChallengeDec", Value = 4)]
    arenaChallengeDec = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"BuyBattleTimesLimit", Value=5)]
    BuyBattleTimesLimit = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"CleanCD", Value=6)]
    CleanCD = 6,
  }

  /// <summary>
  /// As in ArenaPrivilegeNames, no member is 0, so a field of this type that is never assigned
  /// holds an unnamed value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CopyPrivilegeNames")]
  public enum CopyPrivilegeNames {
    [global::ProtoBuf.ProtoEnum(Name = @"copyRewardAdd", Value = 1)]
    copyRewardAdd = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"isAllowTenSweep", Value = 2)]
    isAllowTenSweep = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"eliteRewardAdd", Value = 3)]
    eliteRewardAdd = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"eliteResetCnt", Value = 4)]
    eliteResetCnt = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"CopyBuyTimeLimit", Value=5)]
    CopyBuyTimeLimit = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"MultiSweep", Value=6)]
    MultiSweep = 6,
  }

  #endregion
}

#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
