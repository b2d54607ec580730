namespace MainService
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagCfgBuyPower")]
  public partial class TagCfgBuyPower : global::ProtoBuf.IExtensible
  {
    public TagCfgBuyPower() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
