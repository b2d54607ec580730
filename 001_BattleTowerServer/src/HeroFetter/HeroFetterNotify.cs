namespace HeroFetter
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroFetterNotify")]
  public partial class HeroFetterNotify : global::ProtoBuf.IExtensible
  {
    public HeroFetterNotify() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
