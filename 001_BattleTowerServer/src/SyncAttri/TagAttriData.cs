/*
 * Message with no declared fields. Whatever fields arrive are kept only in the extension object,
 * so this class passes them through without reading them.
 */
namespace SyncAttri
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TagAttriData")]
  public partial class TagAttriData : global::ProtoBuf.IExtensible
  {
    public TagAttriData() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
