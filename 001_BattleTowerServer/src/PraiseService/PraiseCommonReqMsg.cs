namespace PraiseService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PraiseCommonReqMsg")]
  public partial class PraiseCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public PraiseCommonReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
