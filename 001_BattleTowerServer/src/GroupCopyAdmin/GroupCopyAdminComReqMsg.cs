/*
 * Wraps a group copy admin request in one protobuf message with five fields: three optional nested
 * messages, a request type enum and a version string. The nested messages are for reward choice,
 * damage and copy opening. They use null for absent, while reqType and version use nullable
 * backing values with Specified flags. Nothing here ties a sub-message to a reqType value, so any
 * mix of them, or none, may arrive.
 */
namespace GroupCopyAdmin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupCopyAdminComReqMsg")]
  public partial class GroupCopyAdminComReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupCopyAdminComReqMsg() {}

    /// <summary>
    /// Null unless set, so a receiver must check for null before reading roleID or itemData from
    /// it.
    /// </summary>
    private GroupCopyAdmin.ChoseDistRewardData _choseDistReward = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"choseDistReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GroupCopyAdmin.ChoseDistRewardData choseDistReward
    {
      get { return _choseDistReward; }
      set { _choseDistReward = value; }
    }

    /// <summary>
    /// Uses the same ChaterDamageReqMsg type as ChoseDistRewardData.itemData but is a separate
    /// field at tag 2, so the two can hold different values in one request.
    /// </summary>
    private GroupCopyAdmin.ChaterDamageReqMsg _damageReqMsg = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"damageReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GroupCopyAdmin.ChaterDamageReqMsg damageReqMsg
    {
      get { return _damageReqMsg; }
      set { _damageReqMsg = value; }
    }

    /// <summary>
    /// Null when the sender did not include it; DefaultValue(null) records null as the default for
    /// this member.
    /// </summary>
    private GroupCopyAdmin.GroupCopyAdminOpenCopyReqMsg _openReqMsg = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GroupCopyAdmin.GroupCopyAdminOpenCopyReqMsg openReqMsg
    {
      get { return _openReqMsg; }
      set { _openReqMsg = value; }
    }

    private GroupCopyAdmin.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GroupCopyAdmin.RequestType reqType
    {
      // An absent reqType reads as the enum's zero value, so code branching on it takes the zero
      // case unless reqTypeSpecified is checked first.
      get { return _reqType ?? default(GroupCopyAdmin.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (GroupCopyAdmin.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    private string _version;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string version
    {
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

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
