namespace PraiseService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPraiseReqMsg")]
  public partial class GetPraiseReqMsg : global::ProtoBuf.IExtensible
  {
    public GetPraiseReqMsg() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
