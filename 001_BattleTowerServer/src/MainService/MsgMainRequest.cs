namespace MainService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgMainRequest")]
  public partial class MsgMainRequest : global::ProtoBuf.IExtensible
  {
    public MsgMainRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
