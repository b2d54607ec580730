/*
 * Gives ATT_LEVEL the value 1 in code and in protobuf messages.
 */
namespace CSProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"BaseAttr")]
  public enum BaseAttr
  {
    [global::ProtoBuf.ProtoEnum(Name=@"ATT_LEVEL", Value=1)]
    ATT_LEVEL = 1,
  }
}
