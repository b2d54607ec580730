/*
 * Defines a protobuf-net message whose only field is a repeated list of HeroFetterInfo entries at
 * tag 1.
 */
namespace HeroFetter
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroFetterNotify")]
  public partial class HeroFetterNotify : global::ProtoBuf.IExtensible
  {
    public HeroFetterNotify() {}

    /// <summary>
    /// The list can be filled or cleared but not replaced; an empty list writes nothing for tag 1,
    /// and reading into an existing instance appends to what is already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<HeroFetter.HeroFetterInfo> _fetterInfo = new global::System.Collections.Generic.List<HeroFetter.HeroFetterInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"fetterInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HeroFetter.HeroFetterInfo> fetterInfo
    {
      get { return _fetterInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
