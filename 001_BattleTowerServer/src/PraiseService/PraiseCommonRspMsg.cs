namespace PraiseService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PraiseCommonRspMsg")]
  public partial class PraiseCommonRspMsg : global::ProtoBuf.IExtensible
  {
    public PraiseCommonRspMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
