/*
 * Request payload naming an applicant by member id and carrying a yes/no flag, which
 * GroupMemberMgrCommonReqMsg embeds as its field 3. Both fields are optional, so a message may
 * leave out either one.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupMemberReceiveReqMsg")]
  public partial class GroupMemberReceiveReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupMemberReceiveReqMsg() {}

    private string _applyMemberId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"applyMemberId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string applyMemberId
    {
      // A missing applicant id reads as "", not null.
      get { return _applyMemberId ?? ""; }
      set { _applyMemberId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool applyMemberIdSpecified
    {
      get { return _applyMemberId != null; }
      set { if (value == (_applyMemberId == null)) _applyMemberId = value ? this.applyMemberId : (string)null; }
    }
    private bool ShouldSerializeapplyMemberId() { return applyMemberIdSpecified; }
    private void ResetapplyMemberId() { applyMemberIdSpecified = false; }

    private bool? _isReceive;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isReceive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isReceive
    {
      // An absent isReceive reads as false, the same as an explicit false, so check
      // isReceiveSpecified when that difference matters.
      get { return _isReceive ?? default(bool); }
      set { _isReceive = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isReceiveSpecified
    {
      get { return _isReceive != null; }
      // Example: on a fresh message, isReceiveSpecified = true stores false, so field 2 is written
      // as 0. Setting it true again changes nothing.
      set { if (value == (_isReceive == null)) _isReceive = value ? this.isReceive : (bool?)null; }
    }
    private bool ShouldSerializeisReceive() { return isReceiveSpecified; }
    private void ResetisReceive() { isReceiveSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
