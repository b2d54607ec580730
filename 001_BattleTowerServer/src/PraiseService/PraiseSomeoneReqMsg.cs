namespace PraiseService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PraiseSomeoneReqMsg")]
  public partial class PraiseSomeoneReqMsg : global::ProtoBuf.IExtensible
  {
    public PraiseSomeoneReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
