namespace BattleCommon
{
  [global::ProtoBuf.ProtoContract(Name=@"eCopyType")]
  public enum eCopyType
  {
  }
}
