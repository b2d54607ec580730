/*
 * Declares two protobuf-net enums: eSettingRequestType, whose values run 1 to 6 and then jump to
 * 9, and eSettingResultType with SUCCESS 1 and FAIL 2. Neither has a 0 member, so the default
 * value of either type is unnamed.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace PlayerSetting {

  #region Enums
  [global::ProtoBuf.ProtoContract(Name = @"eSettingRequestType")]
  public enum eSettingRequestType {
    [global::ProtoBuf.ProtoEnum(Name = @"RENAME", Value = 1)]
    RENAME = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"CHANGE_HEAD", Value = 2)]
    CHANGE_HEAD = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"CHANGE_HEADBOX", Value = 3)]
    CHANGE_HEADBOX = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"EXCHANGE_CODE", Value = 4)]
    EXCHANGE_CODE = 4,
    /// <summary>
    /// GET_DATA here is 5, while the GET_DATA of eArenaType is 0; they belong to different types.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"GET_DATA", Value = 5)]
    GET_DATA = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"EETYPE_FRIENT_VERIFY", Value=6)]
    EETYPE_FRIENT_VERIFY = 6,
    /// <summary>
    /// Value 9 follows 6, leaving 7 and 8 unused in this enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"EETYPE_PRIVILEGE_REQUEST", Value=9)]
    EETYPE_PRIVILEGE_REQUEST = 9,
  }

  [global::ProtoBuf.ProtoContract(Name = @"eSettingResultType")]
  public enum eSettingResultType {
    [global::ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 1)]
    SUCCESS = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"FAIL", Value = 2)]
    FAIL = 2,
  }

  #endregion
}

#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
