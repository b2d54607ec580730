namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InviteGroupMemberDefendReqMsg")]
  public partial class InviteGroupMemberDefendReqMsg : global::ProtoBuf.IExtensible
  {
    public InviteGroupMemberDefendReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
