namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupDonateReqMsg")]
  public partial class GroupDonateReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupDonateReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
