namespace GroupCopyCmd
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HurtRankRspMsg")]
  public partial class HurtRankRspMsg : global::ProtoBuf.IExtensible
  {
    public HurtRankRspMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
