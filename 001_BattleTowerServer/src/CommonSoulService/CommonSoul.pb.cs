/*
 * Declares the protobuf-net request kind for the common soul service, a single exchange, and its
 * success or fail result. The lowercase member names match the attribute names.
 */
using ProtoBuf;
namespace CommonSoulService
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
  public enum RequestType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"exchange", Value=1)]
    exchange = 1
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"ResultType")]
  public enum ResultType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"success", Value=1)]
    success = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"fail", Value=2)]
    fail = 2
  }
  
}
