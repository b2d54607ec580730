namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindGroupReqMsg")]
  public partial class FindGroupReqMsg : global::ProtoBuf.IExtensible
  {
    public FindGroupReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
