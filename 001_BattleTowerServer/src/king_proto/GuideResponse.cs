/*
 * Defines a message with no fields; anything received is kept in the extension object, so it
 * survives a decode and a re-encode.
 */
namespace king_proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuideResponse")]
  public partial class GuideResponse : global::ProtoBuf.IExtensible
  {
    public GuideResponse() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
