/*
 * Asks the group-competition side for data. A GCRequestType selects the kind of request, a matchId
 * picks the match, and two optional nested messages, ParaForLiveMsg and ParaForGetRank, carry
 * extra parameters. The nested messages are plain references in which null means not sent. The two
 * scalars use nullable backing values with Specified flags.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonGetDataReqMsg")]
  public partial class CommonGetDataReqMsg : global::ProtoBuf.IExtensible
  {
    public CommonGetDataReqMsg() {}

    /// <summary>
    /// Starts as null and is marked DefaultValue(null), so tag 1 is written only after a caller
    /// assigns a sub-message.
    /// </summary>
    private groupCompetition.ParaForLiveMsg _livePara = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"livePara", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.ParaForLiveMsg livePara
    {
      get { return _livePara; }
      set { _livePara = value; }
    }

    private uint? _matchId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"matchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint matchId
    {
      // A uint sent as a varint. An absent matchId reads as 0, so 0 can only be told from absence
      // through matchIdSpecified.
      get { return _matchId ?? default(uint); }
      set { _matchId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool matchIdSpecified
    {
      get { return _matchId != null; }
      set { if (value == (_matchId == null)) _matchId = value ? this.matchId : (uint?)null; }
    }
    private bool ShouldSerializematchId() { return matchIdSpecified; }
    private void ResetmatchId() { matchIdSpecified = false; }

    private groupCompetition.GCRequestType? _reqType;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCRequestType reqType
    {
      // An unset type reads as the enum's default member.
      get { return _reqType ?? default(groupCompetition.GCRequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (groupCompetition.GCRequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    /// <summary>
    /// Like livePara, this stays null and off the wire unless it is assigned.
    /// </summary>
    private groupCompetition.ParaForGetRank _getRankPara = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"getRankPara", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.ParaForGetRank getRankPara
    {
      get { return _getRankPara; }
      set { _getRankPara = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
