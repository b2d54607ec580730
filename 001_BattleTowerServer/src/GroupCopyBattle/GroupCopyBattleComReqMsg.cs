namespace GroupCopyBattle
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCopyBattleComReqMsg")]
  public partial class GroupCopyBattleComReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupCopyBattleComReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
