/*
 * Defines a protobuf-net message with no declared fields; anything received is kept in the
 * extension object and written back on reserialization.
 */
namespace ItemBag
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"tagMagicData")]
  public partial class tagMagicData : global::ProtoBuf.IExtensible
  {
    public tagMagicData() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
