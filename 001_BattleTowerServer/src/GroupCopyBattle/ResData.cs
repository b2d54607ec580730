/*
 * An empty protobuf message with no declared fields. Anything decoded into it lands in the
 * extension object and is written back out unchanged.
 */
namespace GroupCopyBattle
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResData")]
  public partial class ResData : global::ProtoBuf.IExtensible
  {
    public ResData() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
