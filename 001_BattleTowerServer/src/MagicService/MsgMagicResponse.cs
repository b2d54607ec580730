namespace MagicService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgMagicResponse")]
  public partial class MsgMagicResponse : global::ProtoBuf.IExtensible
  {
    public MsgMagicResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
