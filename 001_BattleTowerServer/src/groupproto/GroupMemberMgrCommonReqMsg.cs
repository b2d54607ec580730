/*
 * Envelope request for group member management. It holds one nested request slot per kind of
 * operation, plus a groupproto.RequestType tag and a version string. Each nested slot is a plain
 * reference where null means absent, so only filled slots go on the wire. Nothing in this class
 * ties reqType to the slot that is filled, or stops several slots from being set at once. Any such
 * pairing is left to the code that builds and reads the message.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupMemberMgrCommonReqMsg")]
  public partial class GroupMemberMgrCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupMemberMgrCommonReqMsg() {}

    /// <summary>
    /// Fields 1 to 5 are nested messages with no Specified flag. A null reference is skipped when
    /// writing and stays null when the field is missing on read, so every reader must check for
    /// null in the slot it uses.
    /// </summary>
    private groupproto.GroupCancelNominatePostReqMsg _groupCancelNominatePostReq = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupCancelNominatePostReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GroupCancelNominatePostReqMsg groupCancelNominatePostReq
    {
      get { return _groupCancelNominatePostReq; }
      set { _groupCancelNominatePostReq = value; }
    }

    private groupproto.GroupEmailForAllReqMsg _groupEmailForAllReq = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"groupEmailForAllReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GroupEmailForAllReqMsg groupEmailForAllReq
    {
      get { return _groupEmailForAllReq; }
      set { _groupEmailForAllReq = value; }
    }

    /// <summary>
    /// Field 3 holds a GroupMemberReceiveReqMsg, whose applyMemberId and isReceive fields each
    /// track their own presence.
    /// </summary>
    private groupproto.GroupMemberReceiveReqMsg _groupMemberReceiveReq = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"groupMemberReceiveReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GroupMemberReceiveReqMsg groupMemberReceiveReq
    {
      get { return _groupMemberReceiveReq; }
      set { _groupMemberReceiveReq = value; }
    }

    private groupproto.GroupNominatePostReqMsg _groupNominatePostReq = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"groupNominatePostReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.GroupNominatePostReqMsg groupNominatePostReq
    {
      get { return _groupNominatePostReq; }
      set { _groupNominatePostReq = value; }
    }

    private groupproto.KickMemberReqMsg _kickMemberReq = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"kickMemberReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupproto.KickMemberReqMsg kickMemberReq
    {
      get { return _kickMemberReq; }
      set { _kickMemberReq = value; }
    }

    private groupproto.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupproto.RequestType reqType
    {
      // When reqType is absent it reads as the zero value of RequestType, and reqTypeSpecified
      // separates that case from an explicit zero.
      get { return _reqType ?? default(groupproto.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (groupproto.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private string _version;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string version
    {
      // An absent version reads as "". versionSpecified is false in that case but true after "" is
      // assigned explicitly.
      get { return _version ?? ""; }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      set { if (value == (_version == null)) _version = value ? this.version : (string)null; }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    /// <summary>
    /// Fields whose tags fall outside 1 to 7 are kept here on read and written back when the
    /// envelope is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
