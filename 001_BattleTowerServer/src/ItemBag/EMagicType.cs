namespace ItemBag
{
  [global::ProtoBuf.ProtoContract(Name=@"EMagicType")]
  public enum EMagicType
  {
  }
}
