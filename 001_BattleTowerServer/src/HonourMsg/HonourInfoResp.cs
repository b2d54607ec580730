/*
 * Defines the protobuf-net wire contract for one honour response. The response always carries a
 * request type, and may carry a ranking list, reward, rule, time and match sub-messages, a failure
 * text and the sender's own teams. Each property maps to a fixed tag number that both sides must
 * agree on. Renaming a property is harmless, but changing a tag or its type breaks reading of data
 * already written. Unknown tags met during reading are kept in the extension object, so they
 * survive a read-and-write round trip.
 */
namespace HonourMsg {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HonourInfoResp")]
  public class HonourInfoResp : global::ProtoBuf.IExtensible
  {
    public HonourInfoResp() {}
    
    private eHonourRequestType _requestType;
    /// <summary>
    /// Required, so the value is written even when it equals the enum's zero value. The enum goes
    /// on the wire as its integer varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requestType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public eHonourRequestType requestType
    {
      get { return _requestType; }
      set { _requestType = value; }
    }
    /// <summary>
    /// The list is created once and has no setter. Deserialization appends into the existing list,
    /// so it is never null, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::RankService.RankInfo> _rankingList = new global::System.Collections.Generic.List<global::RankService.RankInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rankingList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RankService.RankInfo> rankingList
    {
      get { return _rankingList; }
    }
  
    /// <summary>
    /// Sub-message fields start as null, and a null one is left out of the output, so readers must
    /// null-check each of the four before use.
    /// </summary>
    private HonourRewardInfo _honourRewardInfo = default(HonourRewardInfo);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"honourRewardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(HonourRewardInfo))]
    public HonourRewardInfo honourRewardInfo
    {
      get { return _honourRewardInfo; }
      set { _honourRewardInfo = value; }
    }
    private HonourRuleInfo _honourRuleInfo = default(HonourRuleInfo);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"honourRuleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(HonourRuleInfo))]
    public HonourRuleInfo honourRuleInfo
    {
      get { return _honourRuleInfo; }
      set { _honourRuleInfo = value; }
    }
    private HonourTimesInfo _honourTimeInfo = default(HonourTimesInfo);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"honourTimeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(HonourTimesInfo))]
    public HonourTimesInfo honourTimeInfo
    {
      get { return _honourTimeInfo; }
      set { _honourTimeInfo = value; }
    }
    private HonourMatchInfo _honourMatchInfo = default(HonourMatchInfo);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"honourMatchInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(HonourMatchInfo))]
    public HonourMatchInfo honourMatchInfo
    {
      get { return _honourMatchInfo; }
      set { _honourMatchInfo = value; }
    }
    private string _failMsg = default(string);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"failMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string failMsg
    {
      // Reading never yields null: an unset message reads as empty text, so use failMsgSpecified
      // to tell an absent message from an empty one.
      get { return _failMsg ?? string.Empty;}
      set { _failMsg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool failMsgSpecified
    {
      get { return this._failMsg != null; }
      set
      {
        // Acts only when the request flips the state. Setting true on an unset field stores the
        // empty text the getter returns, so an empty string is then written. Setting false clears
        // the field to null, so it is omitted.
        if (value == (this._failMsg == null)) this._failMsg = value ? this.failMsg : (string) null;
      }
    }
    /// <summary>
    /// The serializer finds this method by name to decide whether tag 7 is written, and
    /// ResetfailMsg returns the field to unset.
    /// </summary>
    private bool ShouldSerializefailMsg() { return failMsgSpecified; }
    private void ResetfailMsg() { failMsgSpecified = false; }
    
    private readonly global::System.Collections.Generic.List<global::PeakArenaService.TeamInfo> _selfTeams = new global::System.Collections.Generic.List<global::PeakArenaService.TeamInfo>();
    [global::ProtoBuf.ProtoMember(8, Name=@"selfTeams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::PeakArenaService.TeamInfo> selfTeams
    {
      get { return _selfTeams; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
