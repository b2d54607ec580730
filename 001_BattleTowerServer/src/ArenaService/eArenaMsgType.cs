namespace ArenaService
{
  [global::ProtoBuf.ProtoContract(Name=@"eArenaMsgType")]
  public enum eArenaMsgType
  {
  }
}
