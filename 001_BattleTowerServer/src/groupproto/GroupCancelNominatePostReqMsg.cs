namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCancelNominatePostReqMsg")]
  public partial class GroupCancelNominatePostReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupCancelNominatePostReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
