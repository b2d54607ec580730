namespace RedPointService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RedPointServiceRequest")]
  public partial class RedPointServiceRequest : global::ProtoBuf.IExtensible
  {
    public RedPointServiceRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
