/*
 * Declares a protobuf-net enum of three members, ServerMsg 0, ClientMsg 1 and EMET_SAFE_LOCK 2;
 * each ProtoEnum Value is the serialized number and is kept equal to the member's C# value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace MsgErrInfo {

  #region Enums
  [global::ProtoBuf.ProtoContract(Name = @"EMsgErrorInfoType")]
  public enum EMsgErrorInfoType {
    [global::ProtoBuf.ProtoEnum(Name = @"ServerMsg", Value = 0)]
    ServerMsg = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"ClientMsg", Value = 1)]
    ClientMsg = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"EMET_SAFE_LOCK", Value=2)]
    EMET_SAFE_LOCK = 2,
  }

  #endregion
}

#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
