namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyJoinGroupReqMsg")]
  public partial class ApplyJoinGroupReqMsg : global::ProtoBuf.IExtensible
  {
    public ApplyJoinGroupReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
