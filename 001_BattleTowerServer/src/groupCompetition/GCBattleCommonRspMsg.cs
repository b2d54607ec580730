/*
 * Wraps one group-competition battle reply. It carries a success flag, a GCBattleReqType and a tip
 * message, plus optional nested payloads: group scores, pushed battle result, battle start, pushed
 * HP info and pushed member scores. Each nested payload is a plain reference where null means not
 * sent. The scalar fields keep presence through nullable backing fields and ShouldSerialize
 * methods. Wire tags run from 1 to 8 and do not follow declaration order.
 */
namespace groupCompetition
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GCBattleCommonRspMsg")]
  public partial class GCBattleCommonRspMsg : global::ProtoBuf.IExtensible
  {
    public GCBattleCommonRspMsg() {}

    private bool? _isSuccess;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      // An unset flag reads as false, so a reply without tag 1 looks unsuccessful unless
      // isSuccessSpecified is checked.
      get { return _isSuccess ?? default(bool); }
      set { _isSuccess = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isSuccessSpecified
    {
      get { return _isSuccess != null; }
      // Example: isSuccessSpecified = true on a fresh reply stores false and causes tag 1 to be
      // written with false.
      set { if (value == (_isSuccess == null)) _isSuccess = value ? this.isSuccess : (bool?)null; }
    }
    private bool ShouldSerializeisSuccess() { return isSuccessSpecified; }
    private void ResetisSuccess() { isSuccessSpecified = false; }

    /// <summary>
    /// Null unless a group score payload is attached; it goes out on tag 2 only when it is set.
    /// </summary>
    private groupCompetition.GCMatchGroupScoreRspMsg _matchGroupScoreRsp = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"matchGroupScoreRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.GCMatchGroupScoreRspMsg matchGroupScoreRsp
    {
      get { return _matchGroupScoreRsp; }
      set { _matchGroupScoreRsp = value; }
    }

    /// <summary>
    /// Stays null and off the wire on tag 3 unless a pushed battle result is assigned.
    /// </summary>
    private groupCompetition.GCPushBattleResultRspMsg _pushBattleResultRsp = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pushBattleResultRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.GCPushBattleResultRspMsg pushBattleResultRsp
    {
      get { return _pushBattleResultRsp; }
      set { _pushBattleResultRsp = value; }
    }

    /// <summary>
    /// Declared here but carries wire tag 8. protobuf-net matches members by tag number, not by
    /// their order in the class, so changing 8 would break peers that read the old tag.
    /// </summary>
    private groupCompetition.GCBattleStartRspMsg _battleStartRsp = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"battleStartRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.GCBattleStartRspMsg battleStartRsp
    {
      get { return _battleStartRsp; }
      set { _battleStartRsp = value; }
    }

    /// <summary>
    /// Null unless pushed HP info is attached on tag 4.
    /// </summary>
    private groupCompetition.GCPushHpInfoRspMsg _pushHpInfoRsp = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pushHpInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.GCPushHpInfoRspMsg pushHpInfoRsp
    {
      get { return _pushHpInfoRsp; }
      set { _pushHpInfoRsp = value; }
    }

    /// <summary>
    /// The property and its wire name use the same spelling, and peers match the field by tag 5.
    /// Renaming the property leaves the wire format unchanged as long as the tag stays.
    /// </summary>
    private groupCompetition.GCPushMemberScoreRspMsg _pushMemeberScoreRsp = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pushMemeberScoreRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupCompetition.GCPushMemberScoreRspMsg pushMemeberScoreRsp
    {
      get { return _pushMemeberScoreRsp; }
      set { _pushMemeberScoreRsp = value; }
    }

    private groupCompetition.GCBattleReqType? _reqType;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupCompetition.GCBattleReqType reqType
    {
      // An unset type reads as the enum's default member, and tag 6 is omitted while
      // reqTypeSpecified is false.
      get { return _reqType ?? default(groupCompetition.GCBattleReqType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (groupCompetition.GCBattleReqType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private string _tipMsg;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tipMsg
    {
      // Returns "" when tag 7 is absent, never null.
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

    /// <summary>
    /// Holds fields whose tags this class does not declare, so they are kept when a received reply
    /// is written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
