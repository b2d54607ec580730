/*
 * Declares a protobuf-net enum, ServerMsg 0 and ClientMsg 1, matching the first two MsgErrInfo
 * members by number but a separate, non-interchangeable type.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace MsgRs {

  #region Enums
  [global::ProtoBuf.ProtoContract(Name = @"EMsgType")]
  public enum EMsgType {
    [global::ProtoBuf.ProtoEnum(Name = @"ServerMsg", Value = 0)]
    ServerMsg = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"ClientMsg", Value = 1)]
    ClientMsg = 1,
  }

  #endregion
}

#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
