/*
 * Declares a protobuf-net enum of two values, GET_PRAISE_TYPE 1 and PRAISE_SOMEONE_TYPE 2; with no
 * 0 member, default(PraiseReqType) names neither.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace PraiseService {

  #region Enums
  [global::ProtoBuf.ProtoContract(Name = @"PraiseReqType")]
  public enum PraiseReqType {
    [global::ProtoBuf.ProtoEnum(Name = @"GET_PRAISE_TYPE", Value = 1)]
    GET_PRAISE_TYPE = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"PRAISE_SOMEONE_TYPE", Value = 2)]
    PRAISE_SOMEONE_TYPE = 2,
  }

  #endregion
}

#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
