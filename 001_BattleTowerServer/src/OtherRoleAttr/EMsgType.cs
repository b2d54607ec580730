/*
 * Declares a four-member protobuf-net enum numbered 0 to 3 without gaps; its name EMsgType repeats
 * the one in MsgRs, so the namespace decides which type a reference means.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace OtherRoleAttr {

  #region Enums
  [global::ProtoBuf.ProtoContract(Name = @"EMsgType")]
  public enum EMsgType {
    [global::ProtoBuf.ProtoEnum(Name = @"BaseMsg", Value = 0)]
    BaseMsg = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"OtherMsg", Value = 1)]
    OtherMsg = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"EMT_REQUEST_INFO", Value=2)]
    EMT_REQUEST_INFO = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"UStarInfo", Value=3)]
    UStarInfo = 3,
  }

  #endregion
}

#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
