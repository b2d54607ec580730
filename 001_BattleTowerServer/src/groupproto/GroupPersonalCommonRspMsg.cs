/*
 * Wraps the reply to a group request: optional nested reply messages in fields 1–5 and 7, plus an
 * isSuccess flag in field 6 and a tipMsg text in field 8. Every field is written only when
 * present, so a reply carrying just isSuccess encodes to a couple of bytes. Each optional scalar
 * keeps a nullable backing field that its getter, Specified property and ShouldSerialize/Reset
 * pair share. The field numbers are the contract with peers, and renumbering one breaks decoding
 * by any peer that uses the old numbers.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupPersonalCommonRspMsg")]
  public partial class GroupPersonalCommonRspMsg : global::ProtoBuf.IExtensible
  {
    public GroupPersonalCommonRspMsg() {}

    private groupproto.FindGroupRspMsg _findGroupRsp = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"findGroupRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.FindGroupRspMsg findGroupRsp
    {
      get { return _findGroupRsp; }
      set { _findGroupRsp = value; }
    }

    private groupproto.GetGroupInfoRspMsg _getGroupInfoRsp = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"getGroupInfoRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GetGroupInfoRspMsg getGroupInfoRsp
    {
      get { return _getGroupInfoRsp; }
      set { _getGroupInfoRsp = value; }
    }

    private groupproto.GetGroupRankRspMsg _getGroupRankRsp = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"getGroupRankRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GetGroupRankRspMsg getGroupRankRsp
    {
      get { return _getGroupRankRsp; }
      set { _getGroupRankRsp = value; }
    }

    private groupproto.GroupDonateRspMsg _groupDonateRsp = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"groupDonateRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GroupDonateRspMsg groupDonateRsp
    {
      get { return _groupDonateRsp; }
      set { _groupDonateRsp = value; }
    }

    private groupproto.GroupRecommentRspMsg _groupRecommentRsp = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"groupRecommentRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GroupRecommentRspMsg groupRecommentRsp
    {
      get { return _groupRecommentRsp; }
      set { _groupRecommentRsp = value; }
    }

    /// <summary>
    /// An isSuccess that was never set reads as false, so only isSuccessSpecified tells a decoded
    /// explicit false apart from a reply that left the flag out.
    /// </summary>
    private bool? _isSuccess;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
      // Example: on a fresh reply, isSuccessSpecified = true stores false (the getter's default),
      // and field 6 is then encoded as false. Setting the flag back to false nulls the field so
      // nothing is written.
      set { if (value == (_isSuccess == null)) _isSuccess = value ? this.isSuccess : (bool?)null; }
    }
    private bool ShouldSerializeisSuccess() { return isSuccessSpecified; }
    private void ResetisSuccess() { isSuccessSpecified = false; }

    private groupproto.OpenDonateViewRspMsg _openDonateViewRsp = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"openDonateViewRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.OpenDonateViewRspMsg openDonateViewRsp
    {
      get { return _openDonateViewRsp; }
      set { _openDonateViewRsp = value; }
    }

    /// <summary>
    /// tipMsg reads as an empty string when unset, but ShouldSerializetipMsg still returns false,
    /// so field 8 is skipped. Assigning "" explicitly makes it Specified, and a zero-length string
    /// is written.
    /// </summary>
    private string _tipMsg;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tipMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps unknown fields from a decoded reply so they survive being re-sent; it returns null
    /// when nothing is stored and createIfMissing is false.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
