namespace magicSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MSDungeonInfo")]
  public partial class MSDungeonInfo : global::ProtoBuf.IExtensible
  {
    public MSDungeonInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
