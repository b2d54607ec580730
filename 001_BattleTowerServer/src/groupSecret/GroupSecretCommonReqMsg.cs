/*
 * Wraps several groupSecret requests in a single protobuf-net message: seven nested message slots
 * under tags 1 to 7, a RequestType under tag 8 and a version string under tag 9. The class does
 * not link reqType to any slot, so any number of slots may be filled or null, and a reader must
 * null-check the one it uses. The nested slots default to null and are left off the wire when
 * null. reqType and version use the nullable-field and ShouldSerialize pattern, so each is written
 * only when set.
 */
namespace groupSecret
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupSecretCommonReqMsg")]
  public partial class GroupSecretCommonReqMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A new instance has every slot null and both scalars unset, so serializing it writes no
    /// fields at all.
    /// </summary>
    public GroupSecretCommonReqMsg() {}

    /// <summary>
    /// Holds a ChangeDefendTeamReqMsg, an id plus team positions, and stays null until a sender
    /// fills it.
    /// </summary>
    private groupSecret.ChangeDefendTeamReqMsg _changeTeamReqMsg = null;
    /// <summary>
    /// DefaultValue(null) marks null as the default, so a null slot is skipped on writing, and an
    /// absent tag leaves it null on reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"changeTeamReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.ChangeDefendTeamReqMsg changeTeamReqMsg
    {
      get { return _changeTeamReqMsg; }
      set { _changeTeamReqMsg = value; }
    }

    /// <summary>
    /// Carries a CreateGroupSecretReqMsg with its mainPos, secretCfgId and teamHeroId.
    /// </summary>
    private groupSecret.CreateGroupSecretReqMsg _createReqMsg = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"createReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.CreateGroupSecretReqMsg createReqMsg
    {
      get { return _createReqMsg; }
      set { _createReqMsg = value; }
    }

    /// <summary>
    /// Carries a GetDefendRecordRewardReqMsg, whose id is an int, unlike the string ids in the
    /// neighbouring slots.
    /// </summary>
    private groupSecret.GetDefendRecordRewardReqMsg _getDefendRewardReqMsg = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"getDefendRewardReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.GetDefendRecordRewardReqMsg getDefendRewardReqMsg
    {
      get { return _getDefendRewardReqMsg; }
      set { _getDefendRewardReqMsg = value; }
    }

    /// <summary>
    /// Carries a GetGroupSecretRewardReqMsg with a string id.
    /// </summary>
    private groupSecret.GetGroupSecretRewardReqMsg _getRewardReqMsg = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"getRewardReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.GetGroupSecretRewardReqMsg getRewardReqMsg
    {
      get { return _getRewardReqMsg; }
      set { _getRewardReqMsg = value; }
    }

    private groupSecret.InviteGroupMemberDefendReqMsg _inviteReqMsg = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"inviteReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.InviteGroupMemberDefendReqMsg inviteReqMsg
    {
      get { return _inviteReqMsg; }
      set { _inviteReqMsg = value; }
    }

    /// <summary>
    /// Carries a GetInviteSecretInfoReqMsg with its id and time.
    /// </summary>
    private groupSecret.GetInviteSecretInfoReqMsg _inviteSecretInfoReqMsg = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"inviteSecretInfoReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.GetInviteSecretInfoReqMsg inviteSecretInfoReqMsg
    {
      get { return _inviteSecretInfoReqMsg; }
      set { _inviteSecretInfoReqMsg = value; }
    }

    private groupSecret.JoinSecretDefendReqMsg _joinReqMsg = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"joinReqMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public groupSecret.JoinSecretDefendReqMsg joinReqMsg
    {
      get { return _joinReqMsg; }
      set { _joinReqMsg = value; }
    }

    /// <summary>
    /// When unset, reqType reads as default(RequestType), which only reqTypeSpecified can tell
    /// apart from a sender that chose that value.
    /// </summary>
    private groupSecret.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupSecret.RequestType reqType
    {
      get { return _reqType ?? default(groupSecret.RequestType); }
      set { _reqType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reqTypeSpecified
    {
      get { return _reqType != null; }
      set { if (value == (_reqType == null)) _reqType = value ? this.reqType : (groupSecret.RequestType?)null; }
    }
    private bool ShouldSerializereqType() { return reqTypeSpecified; }
    private void ResetreqType() { reqTypeSpecified = false; }

    /// <summary>
    /// A free-form string that nothing here parses or compares; an unset version reads as an empty
    /// string with versionSpecified false.
    /// </summary>
    private string _version;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
