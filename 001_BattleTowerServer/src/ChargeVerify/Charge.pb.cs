/*
 * Declares the two protobuf-net request kinds for charging: getting an order, and verifying an
 * Apple payment.
 */
using ProtoBuf;

namespace ChargeVerify
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
  public enum RequestType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"GET_ORDER", Value=1)]
    GET_ORDER = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"APPLE_PAY_VERIFY", Value=2)]
    APPLE_PAY_VERIFY = 2
  }
  
}
