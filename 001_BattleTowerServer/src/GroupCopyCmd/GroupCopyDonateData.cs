namespace GroupCopyCmd
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCopyDonateData")]
  public partial class GroupCopyDonateData : global::ProtoBuf.IExtensible
  {
    public GroupCopyDonateData() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
