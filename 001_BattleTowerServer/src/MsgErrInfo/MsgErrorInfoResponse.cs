namespace MsgErrInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgErrorInfoResponse")]
  public partial class MsgErrorInfoResponse : global::ProtoBuf.IExtensible
  {
    public MsgErrorInfoResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
