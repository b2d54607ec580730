/*
 * Wraps a groupSecret reply as one protobuf-net message. It carries isSuccess under tag 1, tipMsg
 * under tag 2, and three nested reply slots under tags 3 to 5 for CreateGroupSecretRspMsg,
 * GetDefendRecordRewardRspMsg and GetInviteSecretInfoRspMsg. Nothing in the class ties isSuccess
 * to which slot is filled, so a reader checks each slot it needs for null.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupSecretCommonRspMsg")]
  public partial class GroupSecretCommonRspMsg : global::ProtoBuf.IExtensible
  {
    public GroupSecretCommonRspMsg() {}

    /// <summary>
    /// A reply that never set isSuccess reads as false, the same as an explicit failure;
    /// isSuccessSpecified tells the two apart.
    /// </summary>
    private bool? _isSuccess;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess
    {
      get { return _isSuccess ?? default(bool); }
      set { _isSuccess = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isSuccessSpecified
    {
      get { return _isSuccess != null; }
      // Setting isSuccessSpecified true on an unset reply stores false and writes tag 1, so a
      // sender that means success must assign isSuccess = true.
      set { if (value == (_isSuccess == null)) _isSuccess = value ? this.isSuccess : (bool?)null; }
    }
    private bool ShouldSerializeisSuccess() { return isSuccessSpecified; }
    private void ResetisSuccess() { isSuccessSpecified = false; }

    /// <summary>
    /// An unset tipMsg reads as an empty string, so callers can show it without a null check;
    /// tipMsgSpecified shows whether it was sent.
    /// </summary>
    private string _tipMsg;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tipMsg
    {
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
    /// The reply slots are null by default and left off the wire when null, so a reply with only
    /// isSuccess and tipMsg is complete as far as this class goes.
    /// </summary>
    private groupSecret.CreateGroupSecretRspMsg _createRspMsg = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"createRspMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.CreateGroupSecretRspMsg createRspMsg
    {
      get { return _createRspMsg; }
      set { _createRspMsg = value; }
    }

    private groupSecret.GetDefendRecordRewardRspMsg _getDefendRewardRspMsg = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"getDefendRewardRspMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.GetDefendRecordRewardRspMsg getDefendRewardRspMsg
    {
      get { return _getDefendRewardRspMsg; }
      set { _getDefendRewardRspMsg = value; }
    }

    private groupSecret.GetInviteSecretInfoRspMsg _inviteSecretInfoRspMsg = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"inviteSecretInfoRspMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.GetInviteSecretInfoRspMsg inviteSecretInfoRspMsg
    {
      get { return _inviteSecretInfoRspMsg; }
      set { _inviteSecretInfoRspMsg = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
