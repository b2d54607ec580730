/*
 * Response payload pairing a list of GroupRankEntryInfo messages with an optional integer
 * rankIndex. The list is never null and is written entry by entry, while rankIndex is written only
 * when it has been set.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetGroupRankRspMsg")]
  public partial class GetGroupRankRspMsg : global::ProtoBuf.IExtensible
  {
    public GetGroupRankRspMsg() {}

    /// <summary>
    /// Entries keep the order in which they were added, both on the wire and after reading, because
    /// protobuf-net appends decoded entries to this existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GroupRankEntryInfo> _groupRankEntryInfo = new global::System.Collections.Generic.List<GroupRankEntryInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"groupRankEntryInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GroupRankEntryInfo> groupRankEntryInfo
    {
      get { return _groupRankEntryInfo; }
    }

    private int? _rankIndex;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rankIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankIndex
    {
      // Reads as 0 when absent, so check rankIndexSpecified to tell that from a rank of 0.
      get { return _rankIndex ?? default(int); }
      set { _rankIndex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankIndexSpecified
    {
      get { return _rankIndex != null; }
      set { if (value == (_rankIndex == null)) _rankIndex = value ? this.rankIndex : (int?)null; }
    }
    private bool ShouldSerializerankIndex() { return rankIndexSpecified; }
    private void ResetrankIndex() { rankIndexSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
