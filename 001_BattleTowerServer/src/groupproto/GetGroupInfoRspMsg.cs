namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGroupInfoRspMsg")]
  public partial class GetGroupInfoRspMsg : global::ProtoBuf.IExtensible
  {
    public GetGroupInfoRspMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
