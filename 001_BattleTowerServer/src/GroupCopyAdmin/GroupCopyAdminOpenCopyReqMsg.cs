namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCopyAdminOpenCopyReqMsg")]
  public partial class GroupCopyAdminOpenCopyReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupCopyAdminOpenCopyReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
