/*
 * Wraps one repeated field, tag 1, whose list exists from construction and cannot be replaced,
 * only filled or cleared.
 */
namespace king_proto
{
  /// <summary>
  /// The trigger cues a plot sends to the server in one batch.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuideRequest")]
  public partial class GuideRequest : global::ProtoBuf.IExtensible
  {
    public GuideRequest() {}

    /// <summary>
    /// Each element is encoded as its own length-delimited entry under tag 1; an empty list
    /// produces an empty message, which decodes back to an empty list, never to null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<king_proto.GuideRequestVo> _guides = new global::System.Collections.Generic.List<king_proto.GuideRequestVo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"guides", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<king_proto.GuideRequestVo> guides
    {
      get { return _guides; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
