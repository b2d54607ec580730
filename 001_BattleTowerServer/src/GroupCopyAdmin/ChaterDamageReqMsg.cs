namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChaterDamageReqMsg")]
  public partial class ChaterDamageReqMsg : global::ProtoBuf.IExtensible
  {
    public ChaterDamageReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
