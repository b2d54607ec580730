namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KickMemberReqMsg")]
  public partial class KickMemberReqMsg : global::ProtoBuf.IExtensible
  {
    public KickMemberReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
