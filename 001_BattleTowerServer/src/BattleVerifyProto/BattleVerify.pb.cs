/*
 * Declares the single protobuf-net request kind for battle verification, Copy = 1.
 */
using ProtoBuf;
namespace BattleVerifyProto
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
  public enum RequestType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"Copy", Value=1)]
    Copy = 1
  }
  
}
