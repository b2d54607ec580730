/*
 * Declares a protobuf-net message with no fields of its own; any tags it receives go to the
 * extension store behind GetExtensionObject.
 */
namespace chargeProto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonData")]
  public partial class CommonData : global::ProtoBuf.IExtensible
  {
    public CommonData() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
