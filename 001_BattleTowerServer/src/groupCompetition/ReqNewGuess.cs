/*
 * Carries a coin amount, a group id, a match id and a request type as one protobuf message, each
 * optional and held in a nullable backing field. Every getter falls back to 0, an empty string or
 * the enum's zero value when its field is absent. A handler that must reject an incomplete request
 * therefore has to check the Specified flags rather than the values. Fields are numbered 1 to 4 in
 * declaration order.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqNewGuess")]
  public partial class ReqNewGuess : global::ProtoBuf.IExtensible
  {
    public ReqNewGuess() {}

    /// <summary>
    /// coin is a signed int, so any int is carried here, negative included; a negative value is
    /// encoded in ten bytes.
    /// </summary>
    private int? _coin;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int coin
    {
      get { return _coin ?? default(int); }
      set { _coin = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool coinSpecified
    {
      get { return _coin != null; }
      set { if (value == (_coin == null)) _coin = value ? this.coin : (int?)null; }
    }
    private bool ShouldSerializecoin() { return coinSpecified; }
    private void Resetcoin() { coinSpecified = false; }

    private string _groupId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string groupId
    {
      // An absent groupId reads as an empty string; assigning null through the setter makes it
      // absent again.
      get { return _groupId ?? ""; }
      set { _groupId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupIdSpecified
    {
      get { return _groupId != null; }
      set { if (value == (_groupId == null)) _groupId = value ? this.groupId : (string)null; }
    }
    private bool ShouldSerializegroupId() { return groupIdSpecified; }
    private void ResetgroupId() { groupIdSpecified = false; }

    private int? _matchId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"matchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int matchId
    {
      // An absent matchId reads as 0, the same as one sent as 0.
      get { return _matchId ?? default(int); }
      set { _matchId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool matchIdSpecified
    {
      get { return _matchId != null; }
      set { if (value == (_matchId == null)) _matchId = value ? this.matchId : (int?)null; }
    }
    private bool ShouldSerializematchId() { return matchIdSpecified; }
    private void ResetmatchId() { matchIdSpecified = false; }

    /// <summary>
    /// reqType uses the same GCRequestType enum as ReqAllGuessInfo and TeamMemberRequest and is
    /// written as its underlying integer.
    /// </summary>
    private groupCompetition.GCRequestType? _reqType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCRequestType reqType
    {
      get { return _reqType ?? default(groupCompetition.GCRequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      // Turning this on when reqType is absent stores the enum's zero value as present; turning it
      // off removes it from the next serialization.
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (groupCompetition.GCRequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    /// <summary>
    /// Keeps fields from the wire that match no member here so they survive a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
