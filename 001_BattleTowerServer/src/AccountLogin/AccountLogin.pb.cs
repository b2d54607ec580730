/*
 * Defines the protobuf-net enums for the account login exchange: an outcome code and the kind of
 * login request. Both start at 1, so a default-initialized field of either type holds 0, which
 * matches no named member.
 */
using ProtoBuf;
namespace AccountLogin
{
  [global::ProtoBuf.ProtoContract(Name=@"eLoginResultType")]
  public enum eLoginResultType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
    SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
    FAIL = 2,
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"eAccountLoginType")]
  public enum eAccountLoginType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"ACCOUNT_LOGIN", Value=1)]
    ACCOUNT_LOGIN = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ZONE_LIST", Value=2)]
    ZONE_LIST = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"REFRESH_ZONE_STATUS", Value=3)]
    REFRESH_ZONE_STATUS = 3,
    /// <summary>
    /// Values 4 and 5 are not declared, so REFRESH_LAST_ZONE is 6 and a 4 or 5 cast to this type
    /// matches no member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"REFRESH_LAST_ZONE", Value=6)]
    REFRESH_LAST_ZONE = 6,
  }
  
}
