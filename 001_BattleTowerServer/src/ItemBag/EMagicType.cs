/*
 * Declares a protobuf-net enum with the values 1 and 2; default(EMagicType) is 0, which names
 * neither member.
 */
namespace ItemBag
{
  [global::ProtoBuf.ProtoContract(Name=@"EMagicType")]
  public enum EMagicType
  {
    [global::ProtoBuf.ProtoEnum(Name=@"EMT_EXP", Value=1)]
    EMT_EXP = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"EMT_PIECE", Value=2)]
    EMT_PIECE = 2,
  }
}
