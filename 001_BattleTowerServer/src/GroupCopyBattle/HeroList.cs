/*
 * Wraps one repeated string field as a protobuf message, so a list of ids can sit inside another
 * message as an optional nested field.
 */
namespace GroupCopyBattle
{
  /// <summary>
  /// The uuids of the heroes that fought a guild copy battle (GroupCopyBattleComReqMsg.heros).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroList")]
  public partial class HeroList : global::ProtoBuf.IExtensible
  {
    public HeroList() {}

    /// <summary>
    /// A fixed, getter-only list: add ids to it directly. It never becomes null, and an empty list
    /// encodes as nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _id = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> id
    {
      get { return _id; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
