namespace RankService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRankRequest")]
  public partial class MsgRankRequest : global::ProtoBuf.IExtensible
  {
    public MsgRankRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
