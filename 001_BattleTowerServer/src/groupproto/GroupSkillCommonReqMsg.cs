/*
 * Carries a group skill request: a RequestType that says what to do, the skill's id and level, and
 * a version string. The class only stores and encodes these four optional fields. Each field is
 * omitted from the wire until it is set, and reads as 0 or "" when absent. Which RequestType
 * values apply, and whether skillLevel is needed, is left to whoever handles the message.
 */
namespace groupproto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupSkillCommonReqMsg")]
  public partial class GroupSkillCommonReqMsg : global::ProtoBuf.IExtensible
  {
    public GroupSkillCommonReqMsg() {}

    /// <summary>
    /// reqType is written as a varint of the enum's integer, so reqStudySkill is sent as 20. When
    /// unset it reads as 0, which no RequestType member uses.
    /// </summary>
    private groupproto.RequestType? _reqType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public groupproto.RequestType reqType
    {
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

    /// <summary>
    /// skillId and skillLevel are independent optional ints. Setting one does not imply the other,
    /// so a receiver must check each Specified flag.
    /// </summary>
    private int? _skillId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillId
    {
      get { return _skillId ?? default(int); }
      set { _skillId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIdSpecified
    {
      get { return _skillId != null; }
      // Example: skillIdSpecified = true on a fresh request stores 0, so a skill id of 0 is sent
      // explicitly; setting it to false nulls the field again.
      set { if (value == (_skillId == null)) _skillId = value ? this.skillId : (int?)null; }
    }
    private bool ShouldSerializeskillId() { return skillIdSpecified; }
    private void ResetskillId() { skillIdSpecified = false; }

    private int? _skillLevel;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillLevel
    {
      get { return _skillLevel ?? default(int); }
      set { _skillLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillLevelSpecified
    {
      get { return _skillLevel != null; }
      set { if (value == (_skillLevel == null)) _skillLevel = value ? this.skillLevel : (int?)null; }
    }
    private bool ShouldSerializeskillLevel() { return skillLevelSpecified; }
    private void ResetskillLevel() { skillLevelSpecified = false; }

    /// <summary>
    /// version reads as "" when absent. Setting versionSpecified = true on a fresh message stores
    /// "" and sends an empty string in field 4.
    /// </summary>
    private string _version;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
    /// <summary>
    /// Unrecognised fields of a decoded request are kept here and written back out on
    /// re-serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
