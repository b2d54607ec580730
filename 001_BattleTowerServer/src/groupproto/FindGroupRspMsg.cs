namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindGroupRspMsg")]
  public partial class FindGroupRspMsg : global::ProtoBuf.IExtensible
  {
    public FindGroupRspMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
