/*
 * Carries group-competition data back to the caller in whichever parts apply: a list of
 * GroupScoreData, a group score rank block, a list of GCompRankItem, a result type, selection
 * data, the caller's own rank entry and a tip message, on tags 1 to 7. The lists always exist and
 * may be empty. The nested messages stay null unless filled. The scalar values carry presence
 * through nullable backing fields and ShouldSerialize methods.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonGetDataRspMsg")]
  public partial class CommonGetDataRspMsg : global::ProtoBuf.IExtensible
  {
    public CommonGetDataRspMsg() {}

    /// <summary>
    /// A readonly list with no setter. Fill it through Add, because deserializing adds each tag-1
    /// element to this instance instead of replacing the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<groupCompetition.GroupScoreData> _groupScoreData = new global::System.Collections.Generic.List<groupCompetition.GroupScoreData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"groupScoreData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<groupCompetition.GroupScoreData> groupScoreData
    {
      get { return _groupScoreData; }
    }

    /// <summary>
    /// Null means the rank block is absent. Readers must check for null before using it, since no
    /// Specified flag exists for nested messages.
    /// </summary>
    private groupCompetition.GCompGroupScoreRankRspData _groupScoreRankRspData = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupScoreRankRspData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.GCompGroupScoreRankRspData groupScoreRankRspData
    {
      get { return _groupScoreRankRspData; }
      set { _groupScoreRankRspData = value; }
    }

    /// <summary>
    /// Uses the same GCompRankItem type as selfRankData on tag 6, so a caller's own entry can
    /// arrive either inside this list or separately.
    /// </summary>
    private readonly global::System.Collections.Generic.List<groupCompetition.GCompRankItem> _rankData = new global::System.Collections.Generic.List<groupCompetition.GCompRankItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<groupCompetition.GCompRankItem> rankData
    {
      get { return _rankData; }
    }

    private groupCompetition.GCResultType? _rstType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rstType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCResultType rstType
    {
      // When rstType is unset, readers see the enum's default member; check rstTypeSpecified to
      // learn whether a result was actually sent.
      get { return _rstType ?? default(groupCompetition.GCResultType); }
      set { _rstType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rstTypeSpecified
    {
      get { return _rstType != null; }
      // Setting true on an unset field stores the default member so that it is written; setting
      // false clears it.
      set { if (value == (_rstType == null)) _rstType = value ? this.rstType : (groupCompetition.GCResultType?)null; }
    }
    private bool ShouldSerializerstType() { return rstTypeSpecified; }
    private void ResetrstType() { rstTypeSpecified = false; }

    /// <summary>
    /// Stays null and unwritten on tag 5 unless it is assigned.
    /// </summary>
    private groupCompetition.SelectionRspData _selectionData = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"selectionData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.SelectionRspData selectionData
    {
      get { return _selectionData; }
      set { _selectionData = value; }
    }

    /// <summary>
    /// Null when no own-rank entry is sent; it is not filled from rankData automatically.
    /// </summary>
    private groupCompetition.GCompRankItem _selfRankData = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"selfRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.GCompRankItem selfRankData
    {
      get { return _selfRankData; }
      set { _selfRankData = value; }
    }

    private string _tipMsg;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tipMsg
    {
      // Returns "" when tag 7 was absent.
      get { return _tipMsg ?? ""; }
      set { _tipMsg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tipMsgSpecified
    {
      get { return _tipMsg != null; }
      set { if (value == (_tipMsg == null)) _tipMsg = value ? this.tipMsg : (string)null; }
    }
    private bool ShouldSerializetipMsg() { return tipMsgSpecified; }
    private void ResettipMsg() { tipMsgSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
