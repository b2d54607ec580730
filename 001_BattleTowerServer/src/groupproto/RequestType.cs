namespace groupproto
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
  public enum RequestType
  {
  }
}
