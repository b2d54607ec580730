namespace GuidanceService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuidanceRequest")]
  public partial class GuidanceRequest : global::ProtoBuf.IExtensible
  {
    public GuidanceRequest() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
