namespace GuidanceService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuidanceProgress")]
  public partial class GuidanceProgress : global::ProtoBuf.IExtensible
  {
    public GuidanceProgress() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
