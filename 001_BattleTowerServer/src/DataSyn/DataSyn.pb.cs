using ProtoBuf;
namespace DataSyn
{
  /// <summary>
  /// Six operations numbered 1 to 6. UPDATE_PART_LIST (6) is a separate code from UPDATE_LIST (1).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"eSynOpType")]
  public enum eSynOpType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_LIST", Value=1)]
    UPDATE_LIST = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_SINGLE", Value=2)]
    UPDATE_SINGLE = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ADD_SINGLE", Value=3)]
    ADD_SINGLE = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"REMOVE_SINGLE", Value=4)]
    REMOVE_SINGLE = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_FIELD", Value=5)]
    UPDATE_FIELD = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"UPDATE_PART_LIST", Value=6)]
    UPDATE_PART_LIST = 6
  }
  
  /// <summary>
  /// Distinct from the other RequestType enums. SynByType is its only value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
  public enum RequestType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"SynByType", Value=1)]
    SynByType = 1
  }
  
}
