/*
 * Carries one group's own data, a ranking list of SelectionGroupData entries and a selection end
 * time as one protobuf message. ownGroupData is a nested message that is null when absent, and
 * rankings is a repeated field that is never null. selectionEndTime is an optional long.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelectionRspData")]
  public partial class SelectionRspData : global::ProtoBuf.IExtensible
  {
    public SelectionRspData() {}

    /// <summary>
    /// null means absent and is not written; readers must handle null here, since decoding a
    /// message without field 1 leaves it unset.
    /// </summary>
    private groupCompetition.SelectionGroupData _ownGroupData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ownGroupData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.SelectionGroupData ownGroupData
    {
      get { return _ownGroupData; }
      set { _ownGroupData = value; }
    }

    /// <summary>
    /// Entries are written and read back in list order, so any ordering the receiver relies on must
    /// already be in place before serialization; decoding appends to this same list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<groupCompetition.SelectionGroupData> _rankings = new global::System.Collections.Generic.List<groupCompetition.SelectionGroupData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rankings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<groupCompetition.SelectionGroupData> rankings
    {
      get { return _rankings; }
    }

    private long? _selectionEndTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"selectionEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long selectionEndTime
    {
      // An absent selectionEndTime reads as 0, the same as an explicit 0; only
      // selectionEndTimeSpecified separates the two.
      get { return _selectionEndTime ?? default(long); }
      set { _selectionEndTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool selectionEndTimeSpecified
    {
      get { return _selectionEndTime != null; }
      set { if (value == (_selectionEndTime == null)) _selectionEndTime = value ? this.selectionEndTime : (long?)null; }
    }
    private bool ShouldSerializeselectionEndTime() { return selectionEndTimeSpecified; }
    private void ResetselectionEndTime() { selectionEndTimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
